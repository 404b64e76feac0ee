/*
 * A lazily created singleton wrapping a ResourceManager over the assembly's embedded Resources
 * table. GetImage looks up an entry by name and returns it as an Image. It returns null when the
 * entry is missing or is not an Image.
 */
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Reflection;

namespace MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers
{
    public class Resource
    {
        private static Resource _instance;

        private ResourceManager _manager;

        private Resource()
        {
            _manager = new ResourceManager(
                "MindFusion.Scheduling.WinForms.Samples.CS.CustomViewers.Resources", GetType().Assembly);
        }

        /// <summary>
        /// Double-checked locking: the inner null test stops two threads that both saw null from
        /// each creating an instance.
        /// </summary>
        static Resource Instance()
        {
            if (_instance == null)
            {
                lock (typeof(Resource))
                {
                    if (_instance == null)
                        _instance = new Resource();
                }
            }
            return _instance;
        }

        public static Image GetImage(string name)
        {
            Resource r = Instance();
            if (r == null) return null;

            // A null culture means the current UI culture is used for the lookup.
            return r._manager.GetObject(name, null) as Image;
        }
    }
}
