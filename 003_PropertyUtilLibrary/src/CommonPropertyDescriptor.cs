/*
 * Property descriptor that forwards every member to the wrapped descriptor except IsReadOnly and
 * DisplayName. IsReadOnly is worked out again on every read from another property's current value
 * on the captured instance, so changing the controlling property changes editability the next time
 * it is queried. DisplayName uses CPD_PropertyDisplayNameAttribute when it is present.
 */
using System;
using System.ComponentModel;

namespace PropertyUtilLibrary
{
    public class CommonPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor oneProperty;
        /// <summary>
        /// Sibling descriptors, searched by name for the controlling property.
        /// </summary>
        private PropertyDescriptorCollection properies;
        /// <summary>
        /// Object that the controlling property is read from. This is not the component argument
        /// passed to the other members.
        /// </summary>
        private Object instance;

        public CommonPropertyDescriptor(PropertyDescriptor desc, PropertyDescriptorCollection properies, Object instance)
            : base(desc)
        {
            this.oneProperty = desc;
            this.properies = properies;
            this.instance = instance;
        }
        public override bool CanResetValue(object component)
        {
            return oneProperty.CanResetValue(component);
        }
        public override Type ComponentType
        {
            get { return oneProperty.ComponentType; }
        }
        public override object GetValue(object component)
        {
            return oneProperty.GetValue(component);
        }
        public override string Description
        {
            get { return oneProperty.Description; }
        }
        public override string Category
        {
            get { return oneProperty.Category; }
        }
        public override bool IsReadOnly
        {
            get
            {
                CPD_IsReadOnlyDependentOnBoolAttribute readonlyDepend =
                     (CPD_IsReadOnlyDependentOnBoolAttribute)oneProperty.Attributes[typeof(CPD_IsReadOnlyDependentOnBoolAttribute)];
                CPD_IsEnableDependentOnStringAttribute enableDepend =
                     (CPD_IsEnableDependentOnStringAttribute)oneProperty.Attributes[typeof(CPD_IsEnableDependentOnStringAttribute)];
                // The bool attribute takes precedence. If a property carries both attributes, the
                // string attribute is ignored.
                if (readonlyDepend != null)
                {
                    // Name matching is case-sensitive. When no property has the name, the code
                    // falls through to the wrapped descriptor's own IsReadOnly.
                    PropertyDescriptor otherProperty = properies.Find(readonlyDepend.boolPropertyName, false);
                    if (otherProperty != null)
                    {
                        // The controlling property must hold a bool, or this cast throws.
                        bool othervalue = (bool)otherProperty.GetValue(instance);
                        // With falseOnTrue set and the controlling value false, this returns true,
                        // so the property is read-only.
                        if (readonlyDepend.falseOnTrue)
                            return !othervalue;
                        else
                            return othervalue;
                    }
                }
                else if(enableDepend != null)
                {
                    PropertyDescriptor otherProperty = properies.Find(enableDepend.stringPropertyName, false);
                    if (otherProperty != null)
                    {
                        // The cast requires a string value. A null value matches only a null
                        // enableString.
                        string othervalue = (string)otherProperty.GetValue(instance);
                        // Returns read-only unless the value equals enableString exactly, using
                        // ordinal comparison.
                        return enableDepend.enableString != othervalue;                        
                    }
                }
                // Used when neither attribute is present, or when the named property does not
                // exist.
                return oneProperty.IsReadOnly;
            }
        }
        public override void ResetValue(object component)
        {
            oneProperty.ResetValue(component);
        }
        public override bool ShouldSerializeValue(object component)
        {
            return oneProperty.ShouldSerializeValue(component);
        }
        public override void SetValue(object component, object value)
        {
            oneProperty.SetValue(component, value);
        }
        public override Type PropertyType
        {
            get { return oneProperty.PropertyType; }
        }
        public override string DisplayName
        {
            get
            {
                CPD_PropertyDisplayNameAttribute displayName =
                  (CPD_PropertyDisplayNameAttribute)oneProperty.Attributes[typeof(CPD_PropertyDisplayNameAttribute)];
                // When the attribute is present, it replaces the wrapped descriptor's display
                // name.
                if (displayName != null)
                    return displayName.PropertyDisplayName;
                return oneProperty.DisplayName;
            }
        }
    }
}
