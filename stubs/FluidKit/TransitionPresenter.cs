// Stand-in for FluidKit's TransitionPresenter: FluidKit is served by no package registry.
// It shows the view set as its Content, without a transition animation.
using System.Windows.Controls;

namespace FluidKit.Controls
{
    public class TransitionPresenter : ContentControl
    {
    }
}
