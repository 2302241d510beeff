using System.Xml;

namespace LXFML4
{
    public class CamerasNode
    {
        private LxfmlNode lxfml;

        public LxfmlNode Lxfml { get => lxfml; set => lxfml = value; }

        public CamerasNode(XmlElement cameras, LxfmlNode lxfml)
        {
            // Set before reading children, so the back link exists even when the section is empty.
            Lxfml = lxfml;
            foreach (XmlNode node in cameras.ChildNodes)
            {
                // Exact type match skips text, comments and whitespace, so only child elements
                // count; each Camera registers itself, any other element produces a warning.
                if (node.GetType() == typeof(XmlElement))
                {
                    if (node.Name == "Camera")
                        new CameraNode((XmlElement)node, this);
                    else
                        log.Warn("Unparsed Node in Cameras: " + node.Name);
                }
            }
        }
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(CamerasNode));
    }
}
