/*
 * Applies redeem codes from AppSettings to the stored game values, matching each code as an exact,
 * case-sensitive string.
 */
namespace Hack_The_Password_
{
    class Codes
    {
        /// <summary>
        /// Captures RedeemCode when the type initialises; main reassigns it so the current text is
        /// used.
        /// </summary>
        public static string Input = AppSettings.RedeemCode;

        public static void main()
        {
            Input = AppSettings.RedeemCode;
            AdminCodes();
            UserCodes();
        }

        public static void AdminCodes()
        {
            if (Input == "2019")
            {
                // Changes only the in-memory value; it is persisted when something else calls
                // Save.
                Properties.Settings.Default.Money = Properties.Settings.Default.Money + 1000000;
            }
        }

        public static void UserCodes()
        {
            // Reset codes save immediately; RESET zeroes all three counts, while RESET-MONEY
            // zeroes only Money.
            if (Input == "RESET")
            {
                Properties.Settings.Default.InternetNumber = 0;
                Properties.Settings.Default.Money = 0;
                Properties.Settings.Default.ServerNumber = 0;
                Properties.Settings.Default.Save();
            }
            else if (Input == "RESET-MONEY")
            {
                Properties.Settings.Default.Money = 0;
                Properties.Settings.Default.Save();
            }
        }
    }
}
