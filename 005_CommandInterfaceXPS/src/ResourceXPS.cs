namespace Pelrevan.XPS {
    /// <summary>
    /// Accessor over the embedded resource table "Pelrevan.XPS.ResourceXPS" (ResourceXPS.resx):
    /// the error and trace texts of the XPS command interface.
    /// </summary>
    internal class ResourceXPS {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Pelrevan.XPS.ResourceXPS", typeof(ResourceXPS).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
