// Stand-in for the Lottie animation package (not served here): a blank view, as the animation is missing art.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
    }
}
