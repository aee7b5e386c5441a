/*
 * Each Logger call appends one line to the file ending in its level tag and the text, and Err also
 * returns that line with a line break.
 */
using System;
using System.IO;
using LogInfo;
using Xunit;

public class LoggingTests
{
	[Fact]
	public void TheLoggerAppendsPrefixedLinesToItsFile()
	{
		string path = Path.Combine(Helpers.NewFolder(), "log.log");
		Logger logger = new Logger(path);

		logger.Log("one");
		string returned = logger.Err("two");

		string[] lines = File.ReadAllLines(path);
		Assert.Equal(2, lines.Length);
		Assert.EndsWith(" [LOG] one", lines[0]);
		Assert.EndsWith(" [ERR] two", lines[1]);
		Assert.Equal(lines[1] + Environment.NewLine, returned);
	}
}
