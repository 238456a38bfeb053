/*
 * WPF user control with no behaviour beyond its markup.
 */
using System.Windows.Controls;

namespace Mafia_Control
{
    public partial class RoleSh : UserControl
    {
        public RoleSh()
        {
            // Builds the elements declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
