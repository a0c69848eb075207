namespace WELRITEC.WinForm.Properties {
    using System.Drawing;

    /// <summary>
    /// Strongly typed access to Properties/Resources.resx: the menu, toolbar and list images
    /// (blank 16x16 placeholders).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("WELRITEC.WinForm.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static Bitmap GetBitmap(string name) {
            return (Bitmap)ResourceManager.GetObject(name);
        }

        internal static Bitmap upload { get { return GetBitmap("upload"); } }
        internal static Bitmap Migwiz_001 { get { return GetBitmap("Migwiz_001"); } }
        internal static Bitmap Shell32_032 { get { return GetBitmap("Shell32_032"); } }
        internal static Bitmap Magnify_001 { get { return GetBitmap("Magnify_001"); } }
        internal static Bitmap Shell32_028 { get { return GetBitmap("Shell32_028"); } }
        internal static Bitmap start { get { return GetBitmap("start"); } }
        internal static Bitmap stop { get { return GetBitmap("stop"); } }
        internal static Bitmap Compatui_001 { get { return GetBitmap("Compatui_001"); } }
        internal static Bitmap delete { get { return GetBitmap("delete"); } }
        internal static Bitmap reload { get { return GetBitmap("reload"); } }
        internal static Bitmap File1 { get { return GetBitmap("File1"); } }
    }
}
