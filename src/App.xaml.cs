using System.Windows;

namespace Mafia_Control
{

    public partial class App : Application
    {
    }
}
