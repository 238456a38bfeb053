/*
 * Lets the host of a Mafia game pick special roles, deal a shuffled set of roles as numbered
 * cards, and run a countdown. Checkbox handlers add or remove role names in allRoles. Show_Click
 * combines them with the typed mafia and player counts to build the roles list, shows it, then
 * clears the list. A separate countdown in the timer box drops by one each second through Dtimer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Mafia_Control
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Selected special roles, in the order they were checked. Unchecking removes the first
        /// matching entry.
        /// </summary>
        List<string> allRoles = new List<string>();
        /// <summary>
        /// Working list, filled by Show_Click and cleared after each deal.
        /// </summary>
        List<string> roles = new List<string>();
        Random random = new Random();
        System.Windows.Threading.DispatcherTimer Dtimer = new System.Windows.Threading.DispatcherTimer();
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any state other than Hidden, including Collapsed, switches the panel to Hidden.
        /// </summary>
        private void RoleButton_Click(object sender, RoutedEventArgs e)
        {
            if (RolePanel.Visibility == Visibility.Hidden)
            {
                RolePanel.Visibility = Visibility.Visible;
            }
            else
            {
                RolePanel.Visibility = Visibility.Hidden;
            }
        }

        private void bitch_Checked(object sender, RoutedEventArgs e)
        {
            allRoles.Add("Шлюха");
        }

        private void bitch_Unchecked(object sender, RoutedEventArgs e)
        {
            allRoles.Remove("Шлюха");
        }

        private void doctor_Checked(object sender, RoutedEventArgs e)
        {
            allRoles.Add("Доктор");
        }

        private void doctor_Unchecked(object sender, RoutedEventArgs e)
        {
            allRoles.Remove("Доктор");
        }

        private void sherif_Checked(object sender, RoutedEventArgs e)
        {
            allRoles.Add("Шериф");
        }

        private void sherif_Unchecked(object sender, RoutedEventArgs e)
        {
            allRoles.Remove("Шериф");
        }

        private void inc_Checked(object sender, RoutedEventArgs e)
        {
            allRoles.Add("Бессмертный");
        }

        private void inc_Unchecked(object sender, RoutedEventArgs e)
        {
            allRoles.Remove("Бессмертный");
        }

        private void don_Checked(object sender, RoutedEventArgs e)
        {
            allRoles.Add("Дон");
        }

        private void don_Unchecked(object sender, RoutedEventArgs e)
        {
            allRoles.Remove("Дон");
        }

        /// <summary>
        /// If either count fails to parse, the handler warns and returns before touching roles or
        /// the cards.
        /// </summary>
        private void Show_Click(object sender, RoutedEventArgs e)
        {
            int Mafia;
            int People;
            try
            {
                Mafia = Convert.ToInt32(mafiaF.Text);
                People = Convert.ToInt32(peopleF.Text);
            }
            catch
            {
                MessageBox.Show("Цифры где, уеба?", "Ошибка твоей жизни", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Drawing from a copy keeps allRoles intact for the next deal.
            List<string> remainingRoles = new List<string>(allRoles);

            for (int i = 0; i <= Mafia - 1; i++)
            {
                roles.Add("Мафия");
            }
            // Draws distinct special roles until People are placed or none remain. For example,
            // Mafia=2, People=5 with two roles checked gives 2 mafia, 2 specials, then 3 civilians
            // padded below.
            for (int i = 0; i < People; i++)
            {
                if (remainingRoles.Count - 1 < 0)
                {
                    break;
                }
                int index = random.Next(0, remainingRoles.Count);

                roles.Add(remainingRoles[index]);
                remainingRoles.RemoveAt(index);
            }
            if (roles.Count < Mafia + People)
            {
                for (int i = roles.Count; i < Mafia + People; i++)
                {
                    roles.Add("Мирный");
                }
            }
            // Swapping each position i with a random position from 0 to i yields a uniform
            // shuffle.
            for (int i = 0; i < roles.Count; i++)
            {
                int index = random.Next(i + 1);
                var temp = roles[index];
                roles[index] = roles[i];
                roles[i] = temp;
            }
            if (roles != null)
            {
                IC.Items.Clear();
                foreach (string role in roles)
                {
                    RoleSh card = new RoleSh();
                    // Reading the item count before adding numbers the cards 1, 2, 3 in dealt
                    // order.
                    card.num.Content = $"{IC.Items.Count + 1}";
                    card.role.Content = $"{role}";
                    IC.Items.Add(card);
                }
                roles.Clear();
            }

        }

        /// <summary>
        /// The handler is detached first so repeated clicks never stack it and cause several
        /// decrements per tick. The parse only checks that the text is a whole number.
        /// </summary>
        private void Start_Click(object sender, RoutedEventArgs e)
        {
            Dtimer.Tick -= timer_Tick;
            try
            {
                int S = Convert.ToInt32(timer.Text);
            }
            catch
            {
                return;
            }
            Stop.IsEnabled = true;
            timer.IsReadOnly = true;
            Dtimer.Interval = TimeSpan.FromSeconds(1.0);
            Dtimer.Tick += timer_Tick;
            Dtimer.Start();
        }
        /// <summary>
        /// The box is read-only while counting, so the re-parse sees only values this handler
        /// wrote. From "2" it shows 1, then 0, and on the next tick stops with 0 still shown.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            int S = Convert.ToInt32(timer.Text);
            S--;
            if (S < 0)
            {
                timer.IsReadOnly = false;
                Stop.IsEnabled = false;
                Dtimer.Stop();
                return;
            }
            timer.Text = $"{S}";
        }

        /// <summary>
        /// Unlike a natural finish, stopping here also empties the box.
        /// </summary>
        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            Dtimer.Stop();
            Dtimer.Tick -= timer_Tick;
            timer.IsReadOnly = false;
            Stop.IsEnabled = false;
            timer.Text = "";
        }
    }
}
