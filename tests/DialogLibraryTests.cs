/*
 * Exercises the dialog library's forms and controls directly: each test builds them, shows them
 * and checks their texts, returned actions or looks. Tests that need settings or language files
 * run inside an Installation and change it through Set or by editing its files. Modal dialogs are
 * answered by Answer.When handlers registered before ShowDialog, because ShowDialog blocks until
 * the handler's click closes the form. The series test changes the machine's registry and the
 * static CurrentSeries, and puts both back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TordeRio.EDS.Windows.Forms;
using Xunit;

namespace Tests
{
	public class DialogLibraryTests
	{
		/// <summary>
		/// Registers the click before ShowDialog, which blocks until that button closes the form,
		/// then reads the action the form recorded.
		/// </summary>
		static tagACTION ShowAndClick(MessageForm form, string button)
		{
			Answer.When<MessageForm>(f => Answer.Click(f, button));
			form.ShowDialog();
			return form.getMESSAGE().ACTION;
		}

		// MessageForm: a button for each flag, captioned from COMMON, each closing with its action; texts by key and in parts.
		[Fact]
		public void MessageFormButtonsReturnTheirActionsAndDescriptionsAddUp()
		{
			using (new Installation())
			{
				// The title key lbError and the description key lbPswdWrong are read with COMMON
				// as the section; the three button flags give Retry, Ignore and Cancel buttons and
				// no OK.
				MessageForm form = new MessageForm(null, "lbError", null, "lbPswdWrong", "COMMON", tagICONTYPE.ERROR, tagBUTTON.RETRY | tagBUTTON.IGNORE | tagBUTTON.CANCEL);
				// Trace: "<" goes in front of "The password is incorrect.", Line adds a break, and
				// then "file.txt " and the text under lbPswdEmpty are added, which gives the
				// description asserted below.
				form.AddDescriptionBeforeString("<");
				form.AddDescriptionLine();
				form.AddDescriptionAfterString("file.txt ");
				form.AddDescriptionAfterINIString("lbPswdEmpty");
				Answer.When<MessageForm>(f =>
				{
					Assert.Equal("Error", Answer.Find<Label>(f, "lbTitle").Text);
					Assert.Equal("<The password is incorrect.\nfile.txt Please enter a password.", Answer.Find<Label>(f, "lbDescription").Text);
					Assert.Equal("Retry", Answer.Find<Control>(f, "lbRetry").Text);
					// Without the OK flag, no lbOK control exists at all.
					Assert.Empty(f.Controls.Find("lbOK", true));
					Answer.Click(f, "lbIgnore");
				});
				form.ShowDialog();
				Assert.Equal(tagACTION.IGNORE, form.getMESSAGE().ACTION);

				// With null keys only the buttons matter, and each click returns its own action.
				Assert.Equal(tagACTION.YES, ShowAndClick(new MessageForm(null, null, null, null, null, tagICONTYPE.INFO, tagBUTTON.YES | tagBUTTON.NO), "lbYes"));
				Assert.Equal(tagACTION.NO, ShowAndClick(new MessageForm(null, null, null, null, null, tagICONTYPE.INFO, tagBUTTON.YES | tagBUTTON.NO), "lbNo"));
				Assert.Equal(tagACTION.NEXT, ShowAndClick(new MessageForm(null, null, null, null, null, tagICONTYPE.INFO, tagBUTTON.NEXT), "lbNext"));

				// without the language: captions as set, index 1 is OK
				MessageForm plain = new MessageForm(null, null, null, null, null, tagICONTYPE.ERROR, tagBUTTON.OK, false);
				// Index 1 names the OK button; with language loading off, the caption stays as
				// set.
				plain.SetButtonText(1, "Tamam");
				Answer.When<MessageForm>(f =>
				{
					Assert.Equal("Tamam", Answer.Find<Control>(f, "lbOK").Text);
					Answer.Click(f, "lbOK");
				});
				plain.ShowDialog();
				Assert.Equal(tagACTION.OK, plain.getMESSAGE().ACTION);
			}
		}

		// CReadINI: the current language first, then English, section by section in a fixed order.
		[Fact]
		public void ReadINIFallsBackToEnglishAndSearchesSectionsInOrder()
		{
			using (Installation eds = new Installation())
			{
				// The French file has only an ERROR and a PSD section.
				File.WriteAllText(Path.Combine(eds.Home, "lang", "eDS_FR.ini"), "[ERROR]\nlbError=Erreur\n[PSD]\nonlyPSD=Disque\n");
				eds.Set("LANGUAGE", "FR");
				CReadINI ini = new CReadINI();
				// The two-argument read looks only in the current language, so a key missing from
				// the French file gives an empty string; iniReadENVal reads the English file.
				Assert.Equal("", ini.iniReadVal("COMMON", "lbOK"));
				Assert.Equal("OK", ini.iniReadENVal("COMMON", "lbOK"));
				// COMMON in English comes before ERROR in French
				Assert.Equal("Error", ini.iniReadVal("lbError"));
				// onlyPSD is only in the French PSD section and is found after the earlier
				// sections miss.
				Assert.Equal("Disque", ini.iniReadVal("onlyPSD"));
				// A key in no section of either language gives an empty string.
				Assert.Equal("", ini.iniReadVal("noSuchKey"));
			}
		}
		// CCheckBeforeSubit: each refusal tells why (a MessageForm) and returns false.
		[Fact]
		public void PasswordChecksRefuseEmptyLongMismatchedAndWrong()
		{
			using (new Installation())
			{
				CCheckBeforeSubit check = new CCheckBeforeSubit();
				string said = null;
				// Registers a handler that records the refusal's description and presses OK, then
				// runs the check; accepted inputs open no dialog, so they are checked without it.
				Func<Func<bool>, bool> answered = call =>
				{
					Answer.When<MessageForm>(f => { said = Answer.Find<Label>(f, "lbDescription").Text; Answer.Click(f, "lbOK"); });
					return call();
				};
				Assert.False(answered(() => check.checkEncryptPswd("", "", "topic")));
				Assert.Equal("Please enter a password.", said);
				// Thirteen characters is one more than the limit of 12.
				Assert.False(answered(() => check.checkEncryptPswd("1234567890123", "1234567890123", "topic")));
				Assert.Equal("A password has at most 12 characters.", said);
				// The comparison is case-sensitive, so "secret" and "secreT" differ.
				Assert.False(answered(() => check.checkEncryptPswd("secret", "secreT", "topic")));
				Assert.Equal("The password and its confirmation differ.", said);
				Assert.True(check.checkEncryptPswd("secret", "secret", "topic"));

				Assert.False(answered(() => check.checkDecryptPswd("wrong", Cipher.Of("secret"), "topic")));
				Assert.Equal("The password is incorrect.", said);
				Assert.True(check.checkDecryptPswd("secret", Cipher.Of("secret"), "topic"));
				// With a null cipher there is nothing to check against, and any password passes.
				Assert.True(check.checkDecryptPswd("anything", null, "topic"));
			}
		}

		// Dialog: a group box's children do not end the language walk early; a text missing in both
		// languages shows the reinstall notice and the dialog ends with TERMINATE.
		[Fact]
		public void MissingTextTerminatesTheDialogAfterTheReinstallNotice()
		{
			using (Installation eds = new Installation())
			{
				Dialog dialog = new Dialog();
				// The two unnamed labels in the group box come before lbOK, and the language walk
				// must still reach lbOK after them.
				GroupBox box = new GroupBox();
				box.Controls.Add(new Label());
				box.Controls.Add(new Label());
				Label after = new Label();
				after.Name = "lbOK";
				// The Tag names the INI section that the label's text is read from.
				after.Tag = "COMMON";
				dialog.Controls.Add(box);
				dialog.Controls.Add(after);
				// Showing the dialog runs the language walk, which sets lbOK to "OK".
				dialog.Show();
				Assert.Equal("OK", after.Text);
				dialog.Close();

				string english = Path.Combine(eds.Home, "lang", "eDS_EN.ini");
				// Renaming the key in the English file leaves lbInitFnsh missing in both
				// languages.
				File.WriteAllText(english, File.ReadAllText(english).Replace("lbInitFnsh=", "removed="));
				string notice = null;
				// The notice appears while the form loads, so its handler is registered before
				// ShowDialog.
				Answer.When<MessageForm>(f => { notice = Answer.Find<Label>(f, "lbDescription").Text; Answer.Click(f, "lbOK"); });
				FirstSetupCompleteForm form = new FirstSetupCompleteForm();
				form.ShowDialog();
				Assert.Contains("reinstall eDataSecurity", notice);
				// After the notice the form ends with TERMINATE instead of an action from its own
				// buttons.
				Assert.Equal(tagACTION.TERMINATE, form.getMESSAGE().ACTION);
			}
		}

		// Dialog.OpenOnlineHelp: the localized help, else the English one, else the reinstall notice.
		[Fact]
		public void OnlineHelpTakesTheLocalizedThenTheEnglishFile()
		{
			using (Installation eds = new Installation())
			{
				// French is selected, but at first only the English help file exists.
				eds.Set("LANGUAGE", "FR");
				string help = Path.Combine(eds.Home, "help");
				bool notice = false;
				Action open = () =>
				{
					Dialog dialog = new Dialog();
					// Language loading is turned off, so the bare dialog needs no texts.
					dialog.SetLoadLanguage(false);
					dialog.Show();
					// Records whether the reinstall notice appears; it is registered before the
					// help call that may open it.
					Answer.When<MessageForm>(f => { notice = true; Answer.Click(f, "lbOK"); });
					dialog.OpenOnlineHelp("html\\Starting.htm");
					// Gives the help call time to run and any notice time to appear.
					Answer.Pump(() => false, 200);
					dialog.Close();
					// Drops the handler when no notice appeared, so it does not carry into the
					// next round.
					Answer.Forget();
				};
				// Three rounds: with only the English file there is no notice; with the file
				// renamed to French there is none either; with no file at all the notice appears.
				open();
				Assert.False(notice);
				File.Move(Path.Combine(help, "eDataSecurity_EN.chm"), Path.Combine(help, "eDataSecurity_FR.chm"));
				open();
				Assert.False(notice);
				File.Delete(Path.Combine(help, "eDataSecurity_FR.chm"));
				open();
				Assert.True(notice);
			}
		}
		// FingerPrint: per strategy against the reader stand-in: no reader hides it, no profile says so, PSD verifies.
		[Fact]
		public void FingerPrintFollowsTheReaderPerStrategy()
		{
			using (Installation eds = new Installation())
			using (Form form = new Form())
			{
				FingerPrint reader = new FingerPrint();
				form.Controls.Add(reader);
				form.Show();
				// Before any reader status is set, Start hides the control.
				reader.Start(FingerPrintStrategy.PSD, null, null, null);
				Assert.False(reader.Visible);

				// With FP_DEVICE_STATUS set to 1, the Enc strategy reports that no fingerprint is
				// enrolled.
				eds.Set("FP_DEVICE_STATUS", "1");
				reader.Show();
				reader.Start(FingerPrintStrategy.Enc, null, null, null);
				Assert.Equal("No fingerprint is enrolled.", reader.FPMsg.Text);

				// With status 11 and an FP_SUPWD set, the PSD strategy shows the swipe prompt and
				// passes that password to the success callback.
				eds.Set("FP_DEVICE_STATUS", "11");
				eds.Set("FP_SUPWD", "supervisor");
				string verified = null;
				int failed = 0;
				FingerPrint psd = new FingerPrint();
				form.Controls.Add(psd);
				psd.Start(FingerPrintStrategy.PSD, (su, def) => verified = su, code => failed = code, null);
				Assert.Equal("Swipe your finger to enter the supervisor password.", psd.FPMsg.Text);
				// The result arrives later, so messages are pumped until the callback has set
				// verified.
				Answer.Pump(() => verified != null);
				Assert.Equal("supervisor", verified);

				// FP_VERIFY_RESULT 5 makes verification fail, and 5 is passed to the failure
				// callback; the swipe prompt then comes back.
				eds.Set("FP_VERIFY_RESULT", "5");
				psd.Start(FingerPrintStrategy.PSD, (su, def) => verified = su, code => failed = code, null);
				Answer.Pump(() => failed != 0);
				Assert.Equal(5, failed);
				Answer.Pump(() => psd.FPMsg.Text == "Swipe your finger to enter the supervisor password.");
				Assert.Equal("Swipe your finger to enter the supervisor password.", psd.FPMsg.Text);

				// a reader whose supervisor password is stale refuses the PSD strategy
				eds.Set("FP_SUPWD", "old");
				// "old" is not the supervisor password the key manager holds, so Start on this
				// control sets PasswordInvalid.
				FingerPrint stale = new FingerPrint();
				form.Controls.Add(stale);
				stale.Start(FingerPrintStrategy.PSD, null, null, null);
				Assert.True(stale.PasswordInvalid);
			}
		}

		// FingerPrintSetSuPswdForm: a wrong supervisor password is refused and cleared, the right one returned.
		[Fact]
		public void SupervisorPasswordFormChecksWithTheKeyManager()
		{
			using (Installation eds = new Installation())
			{
				FingerPrintSetSuPswdForm form = new FingerPrintSetSuPswdForm();
				string refusal = null;
				Answer.When<FingerPrintSetSuPswdForm>(f =>
				{
					Answer.Find<TextBox>(f, "txtPassword").Text = "guess";
					// The refusal dialog opens from the OK click below, so its handler is
					// registered inside this one first.
					Answer.When<MessageForm>(m => { refusal = Answer.Find<Label>(m, "lbDescription").Text; Answer.Click(m, "lbOK"); });
					Answer.Click(f, "lbOK");
					// A refused password is cleared from the box, and the form stays open for
					// another try.
					Assert.Equal("", Answer.Find<TextBox>(f, "txtPassword").Text);
					Answer.Find<TextBox>(f, "txtPassword").Text = "supervisor";
					Answer.Click(f, "lbOK");
				});
				form.ShowDialog();
				Assert.Equal("The password is incorrect.", refusal);
				Assert.Equal(tagACTION.OK, form.getMESSAGE().ACTION);
				Assert.Equal("supervisor", form.getMESSAGE().szCommand);

				// the key manager cannot check: the general error, and the form stays open
				File.WriteAllLines(eds.Store, File.ReadAllLines(eds.Store).Where(l => !l.StartsWith("SUPERVISOR_PASSWORD=")));
				// Without the SUPERVISOR_PASSWORD line in the store the check cannot run: the form
				// shows the general error, stays open, and Cancel ends it with CANCEL.
				FingerPrintSetSuPswdForm broken = new FingerPrintSetSuPswdForm();
				Answer.When<FingerPrintSetSuPswdForm>(f =>
				{
					Answer.Find<TextBox>(f, "txtPassword").Text = "supervisor";
					Answer.When<MessageForm>(m => { refusal = Answer.Find<Label>(m, "lbDescription").Text; Answer.Click(m, "lbOK"); });
					Answer.Click(f, "lbOK");
					Assert.True(f.Visible);
					Answer.Click(f, "lbCancel");
				});
				broken.ShowDialog();
				Assert.Equal("The password cannot be checked.", refusal);
				Assert.Equal(tagACTION.CANCEL, broken.getMESSAGE().ACTION);
			}
		}

		// HT_Label, HT_TextBox, HT_Separation: colours and divider by the series the registry names.
		[Fact]
		public void SeriesControlsFollowTheRegistrysAppearance()
		{
			const string key = @"SOFTWARE\Alririo\Empowering Technology 2.5\Framework";
			// GetCurrentSeries is private and static, so it is called through reflection to read
			// the registry again after each change.
			System.Reflection.MethodInfo read = typeof(AlririoModel).GetMethod("GetCurrentSeries", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
			// CurrentSeries is shared static state, so the value in use is saved here and restored
			// in finally.
			AlririoModel.Series before = AlririoModel.CurrentSeries;
			try
			{
				// An AppearanceChange of 1 selects the series whose labels and text boxes use the
				// colour (3, 62, 104); 0 below selects black.
				Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key).SetValue("AppearanceChange", 1);
				AlririoModel.CurrentSeries = (AlririoModel.Series)read.Invoke(null, null);
				Assert.Equal(AlririoModel.Series.Aspire, AlririoModel.CurrentSeries);
				Assert.Equal(System.Drawing.Color.FromArgb(3, 62, 104).ToArgb(), new HT_Label().ForeColor.ToArgb());
				Assert.Equal(System.Drawing.Color.FromArgb(3, 62, 104).ToArgb(), new HT_TextBox().ForeColor.ToArgb());
				HT_Separation aspire = new HT_Separation();
				// The divider's image is loaded here, and its top-left pixel is kept to compare
				// with the line colour of the other series.
				aspire.LoadBackgroundImage();
				System.Drawing.Color aspireLine = ((System.Drawing.Bitmap)aspire.BackgroundImage).GetPixel(0, 0);

				Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key).SetValue("AppearanceChange", 0);
				AlririoModel.CurrentSeries = (AlririoModel.Series)read.Invoke(null, null);
				Assert.Equal(System.Drawing.Color.Black.ToArgb(), new HT_Label().ForeColor.ToArgb());
				Assert.Equal(System.Drawing.Color.Black.ToArgb(), new HT_TextBox().ForeColor.ToArgb());
				HT_Separation travelMate = new HT_Separation();
				// Under this series, asking for a height of 30 still leaves the divider 2 pixels
				// tall.
				travelMate.Size = new System.Drawing.Size(100, 30);
				Assert.Equal(2, travelMate.Height);
				Assert.NotEqual(aspireLine, ((System.Drawing.Bitmap)travelMate.BackgroundImage).GetPixel(0, 0));
			}
			finally
			{
				// Deletes the whole key tree created above; false means no exception is thrown if
				// it is already gone.
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Alririo", false);
				AlririoModel.CurrentSeries = before;
			}
		}

		// TruncateLabel: a long file name is cut to its first 26 and last 4 characters when painted.
		[Fact]
		public void TruncateLabelCutsLongTextWhenPainted()
		{
			using (Form form = new Form())
			{
				TruncateLabel label = new TruncateLabel();
				label.Size = new System.Drawing.Size(300, 20);
				form.Controls.Add(label);
				form.Show();
				// TruncateFlag is set before the text so that painting cuts it.
				label.TruncateFlag = true;
				// The path has 46 characters; painting keeps its first 26, three dots and its last
				// 4.
				label.Text = "C:\\Documents\\Reports\\2026\\December\\summary.doc";
				label.Refresh();
				// Lets the paint message run; the label's Text itself changes, not only what is
				// drawn.
				Application.DoEvents();
				Assert.Equal("C:\\Documents\\Reports\\2026\\....doc", label.Text);
				// Text that is already short comes back unchanged from CutTextForShort.
				Assert.Equal("short.txt", label.CutTextForShort("short.txt"));
			}
		}

		// The option pack link registers through the administration library.
		[Fact]
		public void OptionPackLinkRegistersToTheWebSite()
		{
			using (Installation eds = new Installation())
			using (Form form = new Form())
			{
				OptionPackWebSiteLinkLabel link = new OptionPackWebSiteLinkLabel();
				form.Controls.Add(link);
				form.Show();
				// OnLinkClicked is protected, so it is invoked through reflection to act as a
				// click; the RegisterToWebSite run then shows up in eds.Ran.
				typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()) });
				Assert.Contains("RegisterToWebSite", eds.Ran);
			}
		}
	}
}
