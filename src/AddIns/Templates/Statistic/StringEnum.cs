/*
 * Lets enum members carry a text code through the StringValue attribute and reads that code back
 * by reflection. AddinStatistic uses the code as an add-in's JSON key, and Statistic.ParseJSON
 * matches keys against it to find the add-in.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace AddIns.Templates.Statistic
{
    [ComVisible(false)]
    public class StringValue : System.Attribute
    {
        private readonly string _value;

        public StringValue(string value)
        {
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }
    }

    [ComVisible(false)]
    public static class StringEnum
    {
        public static string GetStringValue(Enum value)
        {
            string output = null;

            var type = value.GetType();

            //Look for our 'StringValueAttribute' 

            //in the field's custom attributes

            FieldInfo fi = type.GetField(value.ToString());

            // Returns null when the member has no StringValue. A value that is not a named member
            // leaves GetField returning null, so this call throws.
            var attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];

            if (attrs.Length > 0)
            {
                output = attrs[0].Value;
            }

            return output;
        }
    }
}
