/*
 * Generates a fictional client and that client's password, storing both in Properties.Settings.
 * GenerateClient picks a first name, surname and colour at random and calls Age to set the age.
 * GeneratePassword builds its candidate passwords from those stored values, so for a new client
 * GenerateClient must run first. It then picks difficulty 1, 2 or 3 and stores the chosen Password
 * and PasswordDif.
 */
using System;
using System.Windows.Forms;

namespace Hack_The_Password_
{
    public class Client
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new Home());
        }

        // One generator for every draw: on .NET Framework, Random instances made in the same tick
        // share a seed and would give the same numbers.
        private static Random Generator = new Random();

        /// <summary>
        /// Hint texts grouped by difficulty level and by the kind of password they describe.
        /// </summary>
        private static string Message_Dif1_8Char = "I think my password was 8 characters long and I think it only contained numbers. I hope you can log in.";
        private static string Message_Dif1_2Char = "I think my password was 2 characters long and I think it was a personal info like my name or something. I hope you can log in.";
        private static string Message_Dif2_ColorAge = "Idk, i think it was something like a color with two numbers.";
        private static string Message_Dif2_NameAge = "Well, I think it has something to do with my name.";
        private static string Message_Dif2_NameSurname = "idk";
        private static string Message_Dif2_EMail = "It was a simple password. I'm sure.";
        private static string Message_Dif3 = "No further information!";

        public static void GeneratePassword()
        {
            String EMail = Properties.Settings.Default.ClientFirstName + "." + Properties.Settings.Default.ClientSurname + "@hackpassword.htp";
            EMail = EMail.ToLower();

            //Passwords
            int password_numbers = 0;
            // Each pass overwrites the value, so only the fourth draw remains: a non-negative int
            // below int.MaxValue.
            for (int i = 0; i < 4; i++)
            {
                password_numbers = Generator.Next();
            }
            string[] Passwords_Dif1 = { "12345678", "87654321", Properties.Settings.Default.ClientAge, "11111111"};
            // Combines stored attributes, e.g. Blue and 34 give "Blue34", Thomas and 34 give
            // "Thomas34", Thomas York gives "ThomasYork", or the address itself.
            string[] Passwords_Dif2 = { Properties.Settings.Default.ClientColor + Properties.Settings.Default.ClientAge, Properties.Settings.Default.ClientFirstName + Properties.Settings.Default.ClientAge, Properties.Settings.Default.ClientFirstName + Properties.Settings.Default.ClientSurname, EMail };
            string[] Passwords_Dif3 = { password_numbers.ToString(), password_numbers.ToString() };
            // Next(n) returns 0 to n-1, so each index is valid for its array.
            int List1 = Generator.Next(Passwords_Dif1.Length);
            int List2 = Generator.Next(Passwords_Dif2.Length);
            int List3 = Generator.Next(Passwords_Dif3.Length);

            //Selectiong A Password
            // The upper bound is exclusive, so the result is 1, 2 or 3 and exactly one branch
            // below runs.
            int passwordNumber = Generator.Next(1, 4);
            if (passwordNumber == 1)
            {
                Properties.Settings.Default.Password = Passwords_Dif1[List1];
                Properties.Settings.Default.PasswordDif = 1;
            }
            if (passwordNumber == 2)
            {
                Properties.Settings.Default.Password = Passwords_Dif2[List2];
                Properties.Settings.Default.PasswordDif = 2;
            }
            if (passwordNumber == 3)
            {
                // Difficulty 3 uses the random number directly as the password.
                Properties.Settings.Default.Password = password_numbers.ToString();
                Properties.Settings.Default.PasswordDif = 3;
            }

            Properties.Settings.Default.Save();
        }

        public static void GenerateClient()
        {
            //Info
            string[] FirstName = { "Sherveen", "Breagg", "Thomas", "Synch", "Edgar", "Leonard", "Troy", "Daryl", "Voxel", "Cyrix", "Cordy", "Ruby", "Jinx", "Frances", "Ani", "Proxy", "Kathleen", "Eve", "Aycee", "Ada" };
            string[] SurName = { "York", "Bowman", "Logan", "Snow", "Wise", "Hoover", "McKnight", "Zimmerman", "James", "Clayton", "Lynch", "Small", "Clay", "Cordova", "Koch", "Archer", "Houston", "Petersen", "Page", "Simon" };
            string[] Color = { "Violet", "Blue", "Cyan", "Green", "Yellow", "Orange", "Red", "Black", "White" };
            int Choice1 = Generator.Next(FirstName.Length);
            int Choice2 = Generator.Next(SurName.Length);
            int Choice3 = Generator.Next(Color.Length);
            Properties.Settings.Default.ClientFirstName = FirstName[Choice1];
            Properties.Settings.Default.ClientSurname = SurName[Choice2];
            Properties.Settings.Default.ClientColor = Color[Choice3];
            // Age only sets the value; the Save below persists it with the other attributes.
            Age();

            Properties.Settings.Default.Save();
        }

        public static void Age()
        {
            int NewAge;
            // Yields 18 to 49, stored as a string so it can be joined into passwords.
            NewAge = Generator.Next(18, 50);
            Properties.Settings.Default.ClientAge = NewAge.ToString();
        }
    }
}
