/*
 * Type converter that reports an object's properties with each one wrapped in a
 * CommonPropertyDescriptor, so the CPD_ attributes can change display names and read-only state.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace PropertyUtilLibrary
{
    public class CommonPropertyConverter : TypeConverter
    {
        public CommonPropertyConverter()
            : base()
        {
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object instance, Attribute[] filters)
        {
            PropertyDescriptorCollection result = new PropertyDescriptorCollection(null);
            // Passing true skips any ICustomTypeDescriptor the instance implements and uses the
            // plain reflected descriptors.
            PropertyDescriptorCollection properies = TypeDescriptor.GetProperties(instance, filters, true);

            foreach (PropertyDescriptor oneProperty in properies)
            {
                // Each wrapper gets the whole collection and the instance so it can look up
                // sibling properties by name.
                result.Add(new CommonPropertyDescriptor(oneProperty, properies, instance));
            }

            return result;
        }

        /// <summary>
        /// Returning true tells callers such as a property grid that GetProperties is available.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

    }
}
