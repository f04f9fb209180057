/*
 * Drives the game's windows as a player does, starting from Home, under an X display. Each test
 * puts back the settings it changed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Hack_The_Password_;
using Hack_The_Password_.Properties;
using Xunit;

public class GameTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this snapshot of every setting is taken
    /// before that test changes anything.
    /// </summary>
    private readonly Dictionary<string, object> saved = Settings.Default.Properties.Cast<SettingsProperty>()
        .ToDictionary(p => p.Name, p => Settings.Default[p.Name]);

    public void Dispose()
    {
        // OpenForms is copied first because disposing a form removes it from that collection,
        // which would break the enumeration.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            form.Dispose();
        }
        foreach (var setting in saved)
        {
            Settings.Default[setting.Key] = setting.Value;
        }
        // The restored values are saved because the code under test and several tests write
        // settings to storage. Otherwise Reload in a later test would read this test's values
        // back.
        Settings.Default.Save();
    }

    /// <summary>
    /// Single fails unless exactly one form of type T is open, which depends on Dispose having
    /// closed the forms left by earlier tests.
    /// </summary>
    private static T OpenFromHome<T>(string button) where T : Form
    {
        Home home = new Home();
        home.Show();
        Click(home, button);
        return Application.OpenForms.OfType<T>().Single();
    }

    private static Control Find(Form form, string name)
    {
        // The search includes nested controls, and Single requires exactly one control with the
        // name.
        return form.Controls.Find(name, true).Single();
    }

    private static void Click(Form form, string button)
    {
        ((Button)Find(form, button)).PerformClick();
    }

    private static void Raise(Control control, string method, EventArgs e)
    {
        // The method is looked up on Control because the On* handlers are protected there. Invoke
        // dispatches virtually, so any override on the control's own class still runs.
        typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    private static void Redeem(AppSettings settings, string code)
    {
        Find(settings, "txtRedeem").Text = code;
        Click(settings, "btnRedeem");
    }

    /// <summary>Answers the next file dialog with the given file name, as a player typing it would.</summary>
    private static void AnswerFileDialog(string fileName)
    {
        // This WinForms timer ticks on the UI thread, and the modal loop of the file dialog keeps
        // pumping it. It relies on the dialog being a modal Form in OpenForms that has an editable
        // ComboBox.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
            if (dialog == null)
            {
                // No modal form is up yet, so the timer keeps running and polls again 100 ms
                // later.
                return;
            }
            // The timer is disposed before the dialog is answered, so the file name is entered
            // only once.
            timer.Dispose();
            dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
            ((Button)dialog.AcceptButton).PerformClick();
        };
        // The timer has to be started before the Click that opens the dialog, because that Click
        // does not return until the dialog closes.
        timer.Start();
    }

    [Fact]
    public void Start_HomeShowsTheClientAndOpensTheStoreAndTheSettingsWindow()
    {
        Settings.Default.ClientFirstName = "Ada";
        Home home = new Home();
        home.Show();
        Assert.Equal("First name: Ada", Find(home, "labFirstName").Text);

        Click(home, "btnSettings");
        Assert.True(Application.OpenForms.OfType<AppSettings>().Single().Visible);

        Click(home, "btnHardwareStore");
        Assert.True(Application.OpenForms.OfType<HardwareStore>().Single().Visible);
        // The store hides Home instead of closing it, so the program keeps running.
        Assert.False(home.Visible);
    }

    [Fact]
    public void NewClient_StoresAClientAndAPasswordOfItsDifficulty()
    {
        Home home = new Home();
        home.Show();
        Click(home, "btnNewClient");
        // Reload rereads the stored values, so the assertions check what New Client saved and not
        // only what it holds in memory.
        Settings.Default.Reload();
        Settings s = Settings.Default;

        Assert.Contains(s.ClientFirstName, new[] { "Sherveen", "Breagg", "Thomas", "Synch", "Edgar", "Leonard", "Troy", "Daryl", "Voxel", "Cyrix", "Cordy", "Ruby", "Jinx", "Frances", "Ani", "Proxy", "Kathleen", "Eve", "Aycee", "Ada" });
        Assert.Contains(s.ClientSurname, new[] { "York", "Bowman", "Logan", "Snow", "Wise", "Hoover", "McKnight", "Zimmerman", "James", "Clayton", "Lynch", "Small", "Clay", "Cordova", "Koch", "Archer", "Houston", "Petersen", "Page", "Simon" });
        Assert.Contains(s.ClientColor, new[] { "Violet", "Blue", "Cyan", "Green", "Yellow", "Orange", "Red", "Black", "White" });
        Assert.InRange(int.Parse(s.ClientAge), 18, 49);
        Assert.Equal("First name: " + s.ClientFirstName, Find(home, "labFirstName").Text);
        if (s.PasswordDif == 1)
        {
            Assert.Contains(s.Password, new[] { "12345678", "87654321", s.ClientAge, "11111111" });
        }
        else if (s.PasswordDif == 2)
        {
            string email = (s.ClientFirstName + "." + s.ClientSurname + "@hackpassword.htp").ToLower();
            Assert.Contains(s.Password, new[] { s.ClientColor + s.ClientAge, s.ClientFirstName + s.ClientAge, s.ClientFirstName + s.ClientSurname, email });
        }
        else
        {
            Assert.Equal(3, s.PasswordDif);
            // int.Parse throws unless the password is a whole number, so this also checks that it
            // is made of digits.
            Assert.True(int.Parse(s.Password) >= 0);
        }
    }

    [Fact]
    public void Store_OpensOnTheStoredTiers()
    {
        Settings.Default.ServerNumber = 2;
        Settings.Default.InternetNumber = 1;
        HardwareStore store = OpenFromHome<HardwareStore>("btnHardwareStore");

        // Tiers are shown one higher than stored: stored server 2 reads "Nr. 3", and each button
        // shows the price of the next tier.
        Assert.Equal("Server Nr. 3", Find(store, "labServer").Text);
        Assert.Equal("$100000", Find(store, "btnBuyServer").Text);
        Assert.Equal("Internet Upgrade 2", Find(store, "labInternet").Text);
        Assert.Equal("$75000", Find(store, "btnBuyInternet").Text);
    }

    [Fact]
    public void Store_BuyingPaysTheShownPriceAndTooLittleMoneyIsRefused()
    {
        Settings.Default.Money = 9000;
        Settings.Default.ServerNumber = 0;
        Settings.Default.InternetNumber = 0;
        HardwareStore store = OpenFromHome<HardwareStore>("btnHardwareStore");

        // From tier 0, the two purchases together cost exactly 9000, which leaves no money.
        Click(store, "btnBuyServer");
        Click(store, "btnBuyInternet");
        Assert.Equal("Server Nr. 2", Find(store, "labServer").Text);
        Assert.Equal("$25000", Find(store, "btnBuyServer").Text);
        Settings.Default.Reload();
        Assert.Equal(0, Settings.Default.Money);

        // With 0 money both purchases are refused, and the stored tiers stay at 1.
        Click(store, "btnBuyServer");
        Click(store, "btnBuyInternet");
        Assert.Equal("Server Nr. 2", Find(store, "labServer").Text);
        Settings.Default.Reload();
        Assert.Equal(1, Settings.Default.ServerNumber);
        Assert.Equal(1, Settings.Default.InternetNumber);

        // The next internet tier costs 600000, so 75000 is not enough, and neither the tier nor
        // the money changes.
        Settings.Default.InternetNumber = 2;
        Settings.Default.Money = 75000;
        Click(store, "btnBuyInternet");
        Settings.Default.Reload();
        Assert.Equal(2, Settings.Default.InternetNumber);
        Assert.Equal(75000, Settings.Default.Money);
    }

    [Fact]
    public void Store_ReloadTimerShowsAnInternetTierChangedElsewhere()
    {
        Settings.Default.InternetNumber = 0;
        HardwareStore store = OpenFromHome<HardwareStore>("btnHardwareStore");

        Settings.Default.InternetNumber = 2;
        // Pumping messages for about half a second lets the store's timer tick and pick up the
        // in-memory change made above.
        for (int i = 0; i < 50; i++)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }

        Assert.Equal("Internet Upgrade 3", Find(store, "labInternet").Text);
        Assert.Equal("$600000", Find(store, "btnBuyInternet").Text);
    }

    [Fact]
    public void Store_BackShowsHomeAndHidesTheStore()
    {
        HardwareStore store = OpenFromHome<HardwareStore>("btnHardwareStore");

        Raise(Find(store, "btnBack"), "OnClick", EventArgs.Empty);

        Assert.Contains(Application.OpenForms.OfType<Home>(), home => home.Visible);
        Assert.False(store.Visible);
    }

    [Fact]
    public void Store_DraggingTheWindowGoesThroughTheUser32Calls()
    {
        HardwareStore store = OpenFromHome<HardwareStore>("btnHardwareStore");

        // There is no assertion: the test passes if the drag handling runs without throwing.
        Raise(store, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 200, 500, 0));
    }

    [Fact]
    public void Settings_RedeemCodesByButtonAndEnter()
    {
        Settings.Default.Money = 5;
        Settings.Default.ServerNumber = 2;
        Settings.Default.InternetNumber = 1;
        Settings.Default.Save();
        AppSettings settings = OpenFromHome<AppSettings>("btnSettings");

        // An empty code changes none of the three values.
        Redeem(settings, "");
        Assert.Equal(new[] { 5, 2, 1 }, new[] { Settings.Default.Money, Settings.Default.ServerNumber, Settings.Default.InternetNumber });

        Redeem(settings, "2019");
        // "2019" adds 1000000. No Reload is done here, so the value is checked in memory.
        Assert.Equal(1000005, Settings.Default.Money);

        Find(settings, "txtRedeem").Text = "RESET-MONEY";
        // Enter in the code box redeems the code just as the button does. "RESET-MONEY" zeroes
        // only the money.
        Raise(Find(settings, "txtRedeem"), "OnKeyDown", new KeyEventArgs(Keys.Return));
        Settings.Default.Reload();
        Assert.Equal(new[] { 0, 2, 1 }, new[] { Settings.Default.Money, Settings.Default.ServerNumber, Settings.Default.InternetNumber });

        // "RESET" zeroes money and both tiers.
        Redeem(settings, "RESET");
        Settings.Default.Reload();
        Assert.Equal(new[] { 0, 0, 0 }, new[] { Settings.Default.Money, Settings.Default.ServerNumber, Settings.Default.InternetNumber });
    }

    [Fact]
    public void Settings_SavePersistsAChangedValue()
    {
        Settings.Default.Money = 0;
        Settings.Default.Save();
        AppSettings settings = OpenFromHome<AppSettings>("btnSettings");

        Settings.Default.Money = 123;
        // Save stores the in-memory value that was changed after the window opened.
        Click(settings, "btnSave");
        Settings.Default.Reload();

        Assert.Equal(123, Settings.Default.Money);
    }

    [Fact]
    public void Settings_ExportThenImportBringsTheValuesBack()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".htp");
        Settings.Default.InternetNumber = 2;
        Settings.Default.Money = 1234;
        Settings.Default.ServerNumber = 3;
        AppSettings settings = OpenFromHome<AppSettings>("btnSettings");
        try
        {
            AnswerFileDialog(file);
            Click(settings, "btnExport");
            // Export writes one line per value.
            Assert.Equal(3, File.ReadAllLines(file).Length);

            // The values are reset between export and import, so only the import can bring them
            // back.
            Redeem(settings, "RESET");
            AnswerFileDialog(file);
            Click(settings, "btnImport");
            Settings.Default.Reload();

            Assert.Equal(new[] { 2, 1234, 3 }, new[] { Settings.Default.InternetNumber, Settings.Default.Money, Settings.Default.ServerNumber });
        }
        finally
        {
            // The temporary file is removed even when an assertion fails.
            File.Delete(file);
        }
    }

    [Fact]
    public void Settings_ImportStoresTheLinesBeforeABadOneThenThrows()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".htp");
        Settings.Default.InternetNumber = 0;
        Settings.Default.Money = 50;
        AppSettings settings = OpenFromHome<AppSettings>("btnSettings");
        // The lines are encrypted in the order internet tier, money, server tier. The middle line
        // is not valid Base64.
        File.WriteAllLines(file, new[] { settings.Encrypt("3"), "not Base64!", settings.Encrypt("1") });
        try
        {
            AnswerFileDialog(file);
            // The FormatException from the second line comes out through the button click.
            Assert.Throws<FormatException>(() => Click(settings, "btnImport"));
            Settings.Default.Reload();

            // The first line was already stored before the bad line threw, while money keeps its
            // earlier value and the third line is never applied.
            Assert.Equal(3, Settings.Default.InternetNumber);
            Assert.Equal(50, Settings.Default.Money);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
