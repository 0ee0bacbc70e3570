namespace Lock_It.UIComponents
{
    using System.Reflection;
    using Xamarin.Forms;
    /// <summary>
    /// Image whose source is the embedded resource SvgPath of SvgAssembly.
    /// </summary>
    public class SvgImage : Image
    {
        public static readonly BindableProperty SvgAssemblyProperty =
            BindableProperty.Create(nameof(SvgAssembly), typeof(Assembly), typeof(SvgImage), null, propertyChanged: OnSvgChanged);

        public static readonly BindableProperty SvgPathProperty =
            BindableProperty.Create(nameof(SvgPath), typeof(string), typeof(SvgImage), null, propertyChanged: OnSvgChanged);

        public Assembly SvgAssembly
        {
            get { return (Assembly)GetValue(SvgAssemblyProperty); }
            set { SetValue(SvgAssemblyProperty, value); }
        }

        public string SvgPath
        {
            get { return (string)GetValue(SvgPathProperty); }
            set { SetValue(SvgPathProperty, value); }
        }

        // The source is set once both the assembly and the resource name are known.
        static void OnSvgChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var image = (SvgImage)bindable;
            if (image.SvgAssembly != null && image.SvgPath != null)
            {
                image.Source = ImageSource.FromResource(image.SvgPath, image.SvgAssembly);
            }
        }
    }
}
