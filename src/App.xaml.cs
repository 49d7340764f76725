using System.Windows;

namespace ICA
{
    public partial class App : System.Windows.Application
    {
    }
}
