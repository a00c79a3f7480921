using System.Xml.Linq;

namespace Comet3.Helpers
{
    internal static class XmlHelper
    {
        /// <summary>
        /// Sets the first child of <paramref name="parent"/> named <paramref name="name"/> to
        /// <paramref name="value"/>, or appends a new child when none exists, so repeated calls never
        /// create duplicates. A null parent is left alone.
        /// </summary>
        public static void SetElementValue(XElement parent, string name, string value)
        {
            if (parent == null)
            {
                return;
            }

            XElement element = parent.Element(name);
            if (element != null)
            {
                element.Value = value;
                return;
            }

            parent.Add(new XElement(name, value));
        }
    }
}
