// Stand-in for the FontAwesome.WPF package, which the package registry here does not serve:
// only what TestRegister uses, an icon (drawn as a character) that turns round while Spin is true.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]

namespace FontAwesome.WPF
{
    public enum FontAwesomeIcon
    {
        Cog
    }

    public class ImageAwesome : Viewbox
    {
        readonly TextBlock texto = new TextBlock { RenderTransformOrigin = new Point(0.5, 0.5) };
        readonly RotateTransform giro = new RotateTransform();
        bool spin;

        public ImageAwesome()
        {
            texto.Text = "\u2699"; // Cog, the only icon held here
            texto.RenderTransform = giro;
            Child = texto;
        }

        public FontAwesomeIcon Icon { get; set; }

        public bool Spin
        {
            get { return spin; }
            set
            {
                spin = value;
                if (value)
                {
                    giro.BeginAnimation(RotateTransform.AngleProperty,
                        new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1)) { RepeatBehavior = RepeatBehavior.Forever });
                }
                else
                {
                    giro.BeginAnimation(RotateTransform.AngleProperty, null);
                }
            }
        }
    }
}
