/*
 * Exercises the installer's profile screen, the dongle firmware upgrade and the cameras menu view
 * through the fixture's started program. Profile tests navigate MainRegion to MyProfileView and
 * set its view model's properties by name through dynamic. They then publish UserAction.Apply on
 * the event aggregator and read back what the installer service stored. The firmware test rewrites
 * the TwinDongle.state text to change the firmware and the presence, then answers the status bar's
 * warnings through TestDialogs. All tests in the class share one ProgramFixture, so Dispose leaves
 * each one with no installer and a fresh dongle state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Helpers.Encryption;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Xunit;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>The small modules the program initialises: the installer's profile (024) down to the database,
    /// the dongle firmware upgrade (016) down to the dongle stand-in, the cameras menu (003).</summary>
    public class ProfileTests : IClassFixture<ProgramFixture>, IDisposable
    {
        private readonly ProgramFixture m_Program;
        /// <summary>
        /// Dialogs opened during a test are answered through this object, which also records their
        /// shown text and their closed results.
        /// </summary>
        private readonly TestDialogs m_Dialogs;
        private readonly IInstallerService m_Installers;

        /// <summary>
        /// xUnit builds a new instance for each test with the same fixture, so these lookups run
        /// again before every test.
        /// </summary>
        public ProfileTests(ProgramFixture program)
        {
            m_Program = program;
            m_Dialogs = TestDialogs.Use(program.Container);
            m_Installers = program.Resolve<IInstallerService>();
        }

        public void Dispose()
        {
            MyProfile().SelectedInstaller = null;     // the screen (one for the program) forgets the installer removed here
            // Emptying the table is what lets the tests use Single() on FindAll() and expect no
            // existing password.
            foreach (InstallerBo installer in m_Installers.FindAll()) m_Installers.Remove(installer);
            File.Delete(State);     // the stand-in makes its defaults again at the next call
        }

        /// <summary>
        /// Same path the fixture hands to the dongle through TWINDONGLE_STATE.
        /// </summary>
        private string State { get { return Path.Combine(m_Program.DataDirectory, "TwinDongle.state"); } }

        /// <summary>The profile screen, as the main ribbon opens it.</summary>
        private dynamic MyProfile()
        {
            NavigationResult result = null;
            // The assert below reads result straight after this call, so navigation must call back
            // before RequestNavigate returns; otherwise result is still null.
            m_Program.Resolve<IRegionManager>().RequestNavigate("MainRegion", new Uri("MyProfileView", UriKind.Relative), r => result = r);
            Assert.True(result.Result, result.Error?.ToString());
            // MainRegion is a single-active region, so Single() is the view just navigated to. Its
            // DataContext is returned as dynamic, so members bind by name at run time.
            return ((FrameworkElement)m_Program.Resolve<IRegionManager>().Regions["MainRegion"].ActiveViews.Single()).DataContext;
        }

        private void Apply()
        {
            // Tests read the database right after this call, so they count on the save running
            // during Publish.
            m_Program.Resolve<IEventAggregator>().GetEvent<UserActionEvent>().Publish(UserAction.Apply);
        }

        [Fact]
        public void ProfileIsSavedWithItsPasswordEncryptedWhichTheNextChangeChecks()
        {
            dynamic profile = MyProfile();
            profile.LastName = "Martin";
            profile.Company = "Alarms & Co";
            profile.PasswordCommand.Execute();
            // The dialog is looked up by its view model's type name.
            dynamic password = m_Dialogs.Dialog("PasswordViewModel");
            Assert.False(password.HasExistingPassword);
            password.NewPassword = "s3cret";
            password.NewPasswordConfirmation = "s3cret";
            Assert.True(password.ValidationCommand.CanExecute());
            password.ValidationCommand.Execute();
            Assert.Equal("******", profile.PasswordString);
            Apply();

            InstallerBo stored = m_Installers.FindAll().Single();
            Assert.Equal(new[] { "Martin", "Alarms & Co" }, new[] { stored.LastName, stored.Company });
            // The stored value must differ from the typed password and decrypt back to it with
            // EncryptionHelper.
            Assert.NotEqual("s3cret", stored.Password);
            Assert.Equal("s3cret", new EncryptionHelper().Decrypt(stored.Password));
            // Shown entries take the form title, colon and space, then message.
            Assert.Contains(ClientResources.SaveDone + ": " + ClientResources.ModificationsCorrectlySaved, m_Dialogs.Shown);

            // Navigating again returns the same screen, now holding the saved installer, so the
            // dialog reports an existing password.
            profile = MyProfile();
            profile.PasswordCommand.Execute();
            password = m_Dialogs.Dialog("PasswordViewModel");
            Assert.True(password.HasExistingPassword);
            password.NewPassword = "n3w";
            password.NewPasswordConfirmation = "n3w";
            password.OldPassword = "wrong";
            // A wrong old password blocks validation even when the new password and its
            // confirmation match.
            Assert.False(password.ValidationCommand.CanExecute());
            password.OldPassword = "s3cret";
            Assert.True(password.ValidationCommand.CanExecute());
            password.CancelCommand.Execute();
            // Cancelling leaves the profile holding the encrypted value that was stored.
            Assert.Equal(stored.Password, profile.Password);
        }

        [Fact]
        public void PictureImportedIsResizedSavedWithTheProfileAndDeleted()
        {
            string file = Path.Combine(m_Program.DataDirectory, "picture.png");
            // A 600 by 1200 image whose height is twice its width, so the resize result shows
            // whether the proportions were kept.
            using (var bitmap = new Bitmap(600, 1200)) bitmap.Save(file);
            dynamic profile = MyProfile();
            profile.LastName = "Martin";

            profile.AddImageCommand.Execute();     // the file dialog (stand-in) answers no file
            // No file was chosen, so there is still no image to display.
            Assert.False(profile.ImageMustDisplay);
            // What the import service does with the file chosen.
            dynamic service = m_Program.Container.Resolve(((Type)profile.GetType()).Assembly.GetType("Braroren.Security.TwinLoad.Modules.MyProfile.Services.IImportMyProfilePictureService"), null);
            // ResizeImage is a non-public instance method of the resolved object, so it is reached
            // by reflection.
            MethodInfo resize = ((object)service).GetType().GetMethod("ResizeImage", BindingFlags.Instance | BindingFlags.NonPublic);
            // Resizing into a 500 by 500 bound scales 600x1200 by 500/1200, giving 250x500.
            // ImageConverter turns the result into the bytes the profile keeps.
            profile.ImageDisplaySource = (byte[])new ImageConverter().ConvertTo(resize.Invoke(service, new object[] { Image.FromFile(file), 500, 500 }), typeof(byte[]));
            Apply();

            using (var stored = Image.FromStream(new MemoryStream(m_Installers.FindAll().Single().ImageContact)))
                Assert.Equal(new System.Drawing.Size(250, 500), stored.Size);
            profile.DeleteImageCommand.Execute();
            Apply();
            // Deleting the image and applying again stores no image bytes at all.
            Assert.Null(m_Installers.FindAll().Single().ImageContact);
        }

        [Fact]
        public void ProfileEmptiedIsRemovedAndCancelRestoresTheSavedValues()
        {
            dynamic profile = MyProfile();
            profile.LastName = "Martin";
            Apply();
            profile.LastName = "Durand";
            // Cancel brings back the last applied value, Martin, not the unsaved Durand.
            m_Program.Resolve<IEventAggregator>().GetEvent<UserActionEvent>().Publish(UserAction.Cancel);
            Assert.Equal("Martin", profile.LastName);

            profile.LastName = "";
            // With the only field it set now empty, applying removes the installer row instead of
            // saving an empty one.
            Apply();
            Assert.Empty(m_Installers.FindAll());
        }

        /// <summary>The user's OK to the status bar's n-th old firmware warning.</summary>
        private CustomDialogResult UpgradeDongleFirmware(int warnings)
        {
            // Shown keeps every warning of the test, so callers pass a running count: 1, 2, then
            // 3.
            TestDialogs.Wait(() => m_Dialogs.Shown.Count(s => s.StartsWith(LocalizationStrings.DongleFirmwareVersionDeprecatedTitle + ": ")) == warnings);
            // The count is taken before answering, so the wait below only ends on a close that
            // comes after this Ok.
            int closed = m_Dialogs.Closed.Length;
            m_Dialogs.Answer(CustomDialogResult.Ok);
            TestDialogs.Wait(() => m_Dialogs.Closed.Length > closed);
            return m_Dialogs.Closed.Last();
        }

        [Fact]
        public void DongleFirmwareIsUpgradedWithTheHighestFileAndNotWithoutFileOrDongle()
        {
            var dongle = m_Program.Resolve<IDongleService>();
            Assert.NotNull(m_Program.Shell.StatusBarManager);     // the status bar, as the window binds it
            Assert.True(m_Program.Resolve<IDongleFirmwareService>().IsDongleAtTheMinimalVersion());     // 1.0.15
            // Lowering the firmware from 010015 to 010014 puts the dongle below the minimal
            // version.
            File.WriteAllText(State, File.ReadAllText(State).Replace("dongle.firmware=010015", "dongle.firmware=010014"));
            // Unplugged or plugged, as the dongle service's detection tells the status bar.
            Action<int> plug = present => { File.WriteAllText(State, File.ReadAllText(State).Replace("dongle.present=" + (1 - present), "dongle.present=" + present)); dongle.RefreshDongleConnected(); };
            plug(0);
            plug(1);
            plug(0);     // unplugged before the user's OK
            // The dongle is gone when Ok is given, so the upgrade ends in Error and the version
            // stays below the minimum.
            Assert.Equal(CustomDialogResult.Error, UpgradeDongleFirmware(1));
            Assert.False(m_Program.Resolve<IDongleFirmwareService>().IsDongleAtTheMinimalVersion());
            plug(1);
            Assert.Equal(CustomDialogResult.Error, UpgradeDongleFirmware(2));     // no firmware file: the service throws
            // The firmware files are taken from Application.StartupPath (under the test host, its own folder).
            string folder = (string)Type.GetType("System.Windows.Forms.Application, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089").GetProperty("StartupPath").GetValue(null);
            // The GUID keeps the names unique in the shared folder. The two files stand for 1.0.16
            // and 1.1.2, and the upgrade must pick the higher one.
            string[] files = new[] { "V010016.Dongle", "V010102.Dongle" }.Select(f => Path.Combine(folder, "TwinDongle" + Guid.NewGuid().ToString("N") + f)).ToArray();
            try
            {
                Array.ForEach(files, f => File.WriteAllBytes(f, new byte[300]));
                plug(0);
                plug(1);
                Assert.Equal(CustomDialogResult.Ok, UpgradeDongleFirmware(3));
                // Taking V010102 gives version 1.1.2.
                Assert.Equal(new Version(1, 1, 2), dongle.GetDongleVersion());
            }
            finally
            {
                // The files sit in the test host's folder, so they are removed even when an
                // assertion fails.
                Array.ForEach(files, File.Delete);
            }
        }

        [Fact]
        public void CamerasMenuViewIsResolvedByItsNameWithItsViewModel()
        {
            // The view is resolved by its registration name, and its DataContext must be the
            // cameras menu view model.
            var view = (FrameworkElement)m_Program.Container.Resolve<object>("CamerasMenuView");
            Assert.Equal("CamerasMenuViewModel", view.DataContext.GetType().Name);
        }
    }
}
