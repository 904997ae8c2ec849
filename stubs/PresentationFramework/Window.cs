// Stand-in for WPF's System.Windows.Window (see PresentationFramework.csproj): a type for Mono to
// load where the forms name WPF windows. It has no members; WPF does not run here.
namespace System.Windows
{
    public class Window
    {
    }
}
