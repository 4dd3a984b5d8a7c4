/*
 * Checks the registration window's input against a key derived from the entered name and company.
 * ValidateCommand copies the name and company into detached TextBoxes, GetStringBuilder fills the
 * third box with the expected key, and SwitchString then checks the fields and compares the key
 * with numberBox. A match saves name, company and key under the current user's registry and closes
 * the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
namespace SplitXPSMerge
{
    /// <summary>
    /// Interaction logic for EnterWindow.xaml
    /// </summary>
    public partial class EnterWindow : System.Windows.Window
    {
        public EnterWindow()
        {
            InitializeComponent();
        }
        private void Exit(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void ValidateCommand(object sender, RoutedEventArgs e)
        {
            //convert string textbox
            TextBox tb1, tb2, tb3;
            // set name and company name
            SetTextBox(out tb1, out tb2, out tb3);
            //create string builder
            GetStringBuilder(tb1, tb2, tb3);
            //validate to change or set the registration
            SwitchString(tb1, tb2, tb3);
        }
        private void SwitchString(TextBox box1, TextBox box2, TextBox box3)
        {

            // validate string name
            if (nameBox.Text == "")
            {
                const string message1 = "Please enter your name";
                const string caption1 = "Corvel Studio";
                MessageBox.Show(message1, caption1, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (companyBox.Text == "")
            {
                const string message2 = "Please enter your company name";
                const string caption2 = "Split XPS Merge";
                MessageBox.Show(message2, caption2, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            //validate to matching properties for registration
            if (this.numberBox.Text.Contains(box3.Text))
            {
                const string message = "Thank you for purchasing Split XPS Merge, now you get full support from Jordan Vale Mercer. Please backup your registration data for use later if you re-install the software. Please restart the app before using the software!";
                const string caption = "Split XPS Merge";
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);
                // CreateSubKey opens the key if it already exists and creates it otherwise, so
                // registering again overwrites the three stored values.
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey(@"Software\Jordan Vale Mercer\SplitXPSMerge");
                if (regKey != null)
                {
                    // The stored key is the derived value from box3, not the text typed into
                    // numberBox.
                    regKey.SetValue("Name", box1.Text.ToString(), RegistryValueKind.String);
                    regKey.SetValue("Company", box2.Text.ToString(), RegistryValueKind.String);
                    regKey.SetValue("Key", box3.Text.ToString(), RegistryValueKind.String);
                    this.Close();
                };
            }
            else
            {
                const string message = "Sory, invalid registration data. Please try again";
                const string caption = "Split XPS Merge";
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            };
        }
        private static void GetStringBuilder(TextBox box1, TextBox box2, TextBox box3)
        {
            //convert from string
            string _nam, _com, _out, _num, _in, _fin;
            // _nam and _com hold the lengths of name and company as decimal text, not the text
            // itself.
            _nam = box1.Text.Length.ToString();
            _com = box2.Text.Length.ToString();
            _out = box1.Text.ToLower() + "Mercer" + box2.Text.Insert(0, "Vale").ToLower() + "Jordan";
            // _out is n+c+16 characters long, so _in is 2n+2c+56. With a 3-letter name and a
            // 5-letter company, _in has 72 characters, _num is "72" and _fin is "7o2".
            _in = _out.Insert(7, "Jordan Vale Mercer") + _out.Insert(3, "Jordan");
            _num = _in.Length.ToString();
            _fin = _num.Insert(1, "o");
            var _final = GetChar(_nam, _com, _in, _fin);
            // The result is upper-cased and cut to its first 18 characters. Remove(18) throws
            // unless the string is longer than 18 characters.
            box3.Text = _final.ToUpperInvariant().Remove(18);

        }
        private static string GetChar(string _nam, string _com, string _in, string _fin)
        {
            //create character string (alphabet)
            StringBuilder _char = new StringBuilder();
            // The Replace calls run one after another over the whole buffer, so a character
            // produced by an earlier call can be replaced again by a later one.
            string _char1 = _char.Append(_in)
                .Replace('q', 'a')
                .Replace('w', 'b')
                .Replace('e', 'c')
                .Replace('r', 'd')
                .Replace('t', 'e')
                .Replace('y', 'f')
                .Replace('u', 'g')
                .Replace('i', 'h')
                .Replace('o', 'i')
                .Replace('p', 'j')
                .Replace('a', 'k')
                .Replace('s', 'l')
                .Replace('d', 'm')
                .Replace('f', 'n')
                .Replace('g', 'o')
                .Replace('h', 'p')
                .Replace('j', 'q')
                .Replace('k', 'r')
                .Replace('l', 's')
                .Replace('z', 't')
                .Replace('x', 'u')
                .Replace('c', 'v')
                .Replace('v', 'w')
                .Replace('b', 'x')
                .Replace('n', 'y')
                .Replace('m', 'z')
                .Replace(' ', 'f')
                .Replace('_', '8')
                .Replace('-', 'x')
                .Replace('=', 'u')
                .Replace('+', '1')
                .Replace('@', 'w')
                .Replace('<', 'e')
                .Replace('>', 'z')
                .Replace(',', 'd')
                .Replace('.', 'a')
                .Replace('"', '3')
                .Replace('$', '7')
                .Replace('&', 'q')
                .Replace('*', 'c')
                .Insert(7, _nam).Insert(3, _com).Insert(13, _fin).ToString();
            return _char1;
        }
        private void SetTextBox(out TextBox box1, out TextBox box2, out TextBox box3)
        {

            // New TextBoxes keep the window's own fields from being changed while the key is
            // computed. box3 starts empty and is filled by GetStringBuilder.
            box1 = new TextBox();
            box2 = new TextBox();
            box3 = new TextBox();

            box1.Text = nameBox.Text;
            box2.Text = companyBox.Text;
        }
    }
}
