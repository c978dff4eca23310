namespace Pelrevan.XPS {
    /// <summary>
    /// Names the assembly that embeds the resource table "Pelrevan.XPS.ResourceXPS"
    /// (ResourceXPS.resx): the error and trace texts of the XPS command interface.
    /// </summary>
    internal class ResourceXPS {
    }
}
