using System.Xml.Linq;
using ResourceStrings;

namespace Tests
{
    /// <summary>
    /// Builds parameter files under the placeholder names that the hidden-string stand-in gives
    /// the names the code reads.
    /// </summary>
    public static class Placeholders
    {
        public static XName Name(int id) => StringTable.GetString(id);

        public static XElement Child(XElement parent, int id)
        {
            XElement child = parent.Element(Name(id));
            if (child == null)
            {
                parent.Add(child = new XElement(Name(id)));
            }
            return child;
        }

        /// <summary>
        /// An attribute on the root, on a child (item 0 = none) or on a grandchild.
        /// </summary>
        public static void Set(XElement root, int group, int item, int attribute, object value)
        {
            XElement owner = group == 0 ? root : item == 0 ? Child(root, group) : Child(Child(root, group), item);
            owner.SetAttributeValue(Name(attribute), value);
        }

        /// <summary>
        /// The text of a child (item 0 = none) or of a grandchild.
        /// </summary>
        public static void Text(XElement root, int group, int item, object value)
        {
            XElement owner = item == 0 ? Child(root, group) : Child(Child(root, group), item);
            owner.Value = value.ToString();
        }
    }
}
