using Api;

namespace BrowserLibrary.Example
{
    /// <summary>
    /// The example's document: its workspace holds one object, so style presets apply, and its
    /// first title is selected.
    /// </summary>
    public class ExampleDocument : IDocument, IWorkSpace
    {
        /// <summary>
        /// Gets the workspace, which this document keeps itself.
        /// </summary>
        public IWorkSpace WorkSpace { get { return this; } }

        /// <summary>
        /// Gets a value indicating that 3D objects are listed.
        /// </summary>
        public bool Is3DObjectEnable { get { return true; } }

        /// <summary>
        /// Does nothing: the example records no actions to undo.
        /// </summary>
        public void PrepareDoAction()
        {
        }

        /// <summary>
        /// Gets the number of objects in the workspace.
        /// </summary>
        public int GetObjectCount()
        {
            return 1;
        }

        /// <summary>
        /// Gets the index of the selected title.
        /// </summary>
        public int GetSelectIndex()
        {
            return 0;
        }
    }
}
