// File Input Output
using System.IO;
// used for xml
using System.Xml.Serialization;


namespace XmlUtil
{
	public class XmlWriter<ClassName>
	{
		public static void Write(ClassName target, string filePath)
		{
			XmlSerializer writer =
				new XmlSerializer(typeof(ClassName));

			// FileMode.Create empties any existing file first, so old contents are gone before
			// serializing starts.
			// using closes the file even when serializing throws.
			using (FileStream file = new FileStream(filePath, FileMode.Create))
			{
				writer.Serialize(file, target);
			}
		} // end Write
		
	} // end XmlWriter class
	
	
	public class XmlReader<ClassName>
	{
		public static ClassName Read(string filePath)
		{
			XmlSerializer reader =
				new XmlSerializer(typeof(ClassName));

			// FileMode.Open throws when the file is missing, as on a first run with nothing saved.
			// using closes the file even when the content does not deserialize.
			using (FileStream file = new FileStream(filePath, FileMode.Open))
			{
				return (ClassName)reader.Deserialize(file);
			}
		} // end Read
	} // end XmlReader class
} // end XmlUtil namespace
