/*
 * Defines three attributes that CommonPropertyDescriptor reads: one gives a property a display
 * name, and two make a property read-only or editable depending on the current value of another
 * property, which is named by string.
 */
using System;

namespace PropertyUtilLibrary
{
    /**
     * Custom Property Display Name Attribute
     **/
    public class CPD_PropertyDisplayNameAttribute : Attribute
    {
        /// <summary>
        /// Text that CommonPropertyDescriptor.DisplayName returns in place of the property's own
        /// display name.
        /// </summary>
        private string myPropertyDisplayName;
        public CPD_PropertyDisplayNameAttribute(String name)
            : base()
        {
            myPropertyDisplayName = name;
        }
        public string PropertyDisplayName
        {
            get { return myPropertyDisplayName; }
        }
    }

    /// <summary>
    /// Makes the marked property's read-only state follow a bool property. With falseOnTrue set,
    /// the marked property is editable while that bool is true and read-only while it is false.
    /// With falseOnTrue clear, the reverse holds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CPD_IsReadOnlyDependentOnBoolAttribute : Attribute
    {
        private string _boolPropertyName;
        private bool _falseOnTrue;

        public string boolPropertyName
        {
            get
            {
                return _boolPropertyName;
            }
        }
        public bool falseOnTrue 
        {
            get
            {
                return _falseOnTrue;
            }
        }

        /// <summary>
        /// Defaults falseOnTrue to true, so the marked property is editable only while the named
        /// bool is true.
        /// </summary>
        public CPD_IsReadOnlyDependentOnBoolAttribute(string boolPropertyName)
        {
            _boolPropertyName = boolPropertyName;
            _falseOnTrue = true;
        }
        public CPD_IsReadOnlyDependentOnBoolAttribute(string boolPropertyName, bool falseOnTrue)
        {
            _boolPropertyName = boolPropertyName;
            _falseOnTrue = falseOnTrue;
        }
    }

    /// <summary>
    /// Makes the marked property editable only while the named string property exactly equals
    /// enableString. Any other value, such as "Auto" when enableString is "Manual", makes it
    /// read-only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CPD_IsEnableDependentOnStringAttribute : Attribute
    {
        private string _stringPropertyName;
        private string _enableString;

        public string stringPropertyName
        {
            get
            {
                return _stringPropertyName;
            }
        }
        public string enableString
        {
            get
            {
                return _enableString;
            }
        }

        public CPD_IsEnableDependentOnStringAttribute(string stringPropertyName, string enableString)
        {
            _stringPropertyName = stringPropertyName;
            _enableString = enableString;
        }
    }
}
