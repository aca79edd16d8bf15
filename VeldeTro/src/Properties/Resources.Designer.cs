namespace VeldeTro.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx (embedded as
    /// VeldeTro.Properties.Resources.resources).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("VeldeTro.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ethernet
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ethernet", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap serial
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("serial", resourceCulture); }
        }

        internal static global::System.Drawing.Icon simulation
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("simulation", resourceCulture); }
        }
    }
}
