/*
 * Drives each CCWInterface call through CCWForms inside an Installation, then checks the action
 * and command text in the returned tagMESSAGE. Most calls show a modal dialog and return only when
 * it closes. So each test first registers what to do with the next dialog of a given form type,
 * through Answer.When or the Click helper, and then makes the call. Handlers can nest: one
 * registered inside another's body answers a dialog that the outer dialog opens from its own
 * button. Forms that are shown without blocking, such as the progress and message forms, are found
 * by name in Application.OpenForms and driven directly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TordeRio.EDS.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>The jobs of the dialog library, called through CCWInterface as the eDS programs call it.</summary>
	public class CCWTests
	{
		/// <summary>
		/// xUnit builds a new class instance for each test, so each test gets its own CCWForms; the
		/// mutex test adds a second one as another holder.
		/// </summary>
		readonly CCWInterface ccw = new CCWForms();

		/// <summary>
		/// Registers a handler for the next form of type T that runs the optional check while the
		/// dialog is open and then clicks the named button; it must come before the call that shows
		/// the dialog, because that call blocks.
		/// </summary>
		static void Click<T>(string button, Action<T> check = null) where T : Form
		{
			Answer.When<T>(f =>
			{
				if (check != null)
					check(f);
				// The click comes after the check, so the assertions see the dialog's texts before
				// the button closes it.
				Answer.Click(f, button);
			});
		}

		static string Text(Control form, string name)
		{
			// Returns the text of any named control, so labels, buttons and text boxes are read
			// the same way.
			return Answer.Find<Control>(form, name).Text;
		}

		static void Type(Control form, string name, string text)
		{
			// Sets Text, which raises the box's change events; the encryption test relies on this
			// to enable the confirmation box.
			Answer.Find<TextBox>(form, name).Text = text;
		}

		// DispIds 500, 200, 400, 600, 601: confirm box only with a password; a bad entry is refused and both cleared.
		[Fact]
		public void EncryptionPasswordIsConfirmedAndReturnedWithTheChoice()
		{
			// The using block disposes the Installation even when an assertion inside fails.
			using (new Installation())
			{
				Answer.When<NotesBothEncForm>(f =>
				{
					// The confirmation box starts disabled and becomes enabled only once the
					// password box holds text.
					Assert.False(Answer.Find<TextBox>(f, "txtPasswordConfirm").Enabled);
					Type(f, "txtPassword", "secret");
					Assert.True(Answer.Find<TextBox>(f, "txtPasswordConfirm").Enabled);
					Type(f, "txtPasswordConfirm", "other");
					// The mismatch message is itself a modal dialog opened by the OK click, so its
					// handler is registered before that click, checks the message and dismisses
					// it.
					Click<MessageForm>("lbOK", m => Assert.Equal("The password and its confirmation differ.", Text(m, "lbDescription")));
					Answer.Click(f, "lbOK");
					// After the refusal both boxes are emptied, and the encryption dialog stays
					// open for a new entry.
					Assert.Equal("", Text(f, "txtPassword"));
					Assert.Equal("", Text(f, "txtPasswordConfirm"));
					Type(f, "txtPassword", "secret");
					Type(f, "txtPasswordConfirm", "secret");
					// The text option is what makes the returned action TEXT.
					Answer.Find<RadioButton>(f, "rbTextEnc").Checked = true;
					Answer.Click(f, "lbOK");
				});
				// Blocks until the handler's final OK closes the dialog; the accepted password
				// comes back in szCommand.
				tagMESSAGE msg = ccw.ShowNotesEncryption(IntPtr.Zero, 0);
				Assert.Equal(tagACTION.TEXT, msg.ACTION);
				Assert.Equal("secret", msg.szCommand);

				// The MSN call uses the same form type; Cancel gives CANCEL.
				Click<NotesBothEncForm>("lbCancel");
				Assert.Equal(tagACTION.CANCEL, ccw.ShowMSNEncForm(IntPtr.Zero).ACTION);
			}
		}

		// DispIds 602, 501, 201: a wrong password is cleared and the dialog stays; the right one comes back.
		[Fact]
		public void DecryptionPasswordIsCheckedAgainstTheCipher()
		{
			using (new Installation())
			{
				Answer.When<OutlookHtmlDecryptionForm>(f =>
				{
					Type(f, "txtPassword", "wrong");
					// The wrong password opens a MessageForm from the OK click, so its handler is
					// registered before the click.
					Click<MessageForm>("lbOK");
					Answer.Click(f, "lbOK");
					// The refusal leaves the dialog open with the password box cleared, ready for
					// another try.
					Assert.True(f.Visible);
					Assert.Equal("", Text(f, "txtPassword"));
					Type(f, "txtPassword", "secret");
					Answer.Click(f, "lbOK");
				});
				// Cipher.Of builds the value the typed password is checked against, so only
				// "secret" passes.
				tagMESSAGE msg = ccw.ShowOutlookDecForm(IntPtr.Zero, Cipher.Of("secret"));
				Assert.Equal(tagACTION.OK, msg.ACTION);
				Assert.Equal("secret", msg.szCommand);

				// The folder call passes no cipher, and whatever is typed comes back in szCommand.
				Answer.When<OutlookHtmlDecryptionForm>(f =>
				{
					CheckBox box = Answer.Find<CheckBox>(f, "lbSaveDecMsg");
					// With these arguments the save checkbox is shown, ticked and cannot be
					// changed.
					Assert.True(box.Visible && box.Checked && !box.Enabled);
					Assert.Equal("Enter the password to decrypt the folder.", Text(f, "lbFileDecText1"));
					Type(f, "txtPassword", "any");
					Answer.Click(f, "lbOK");
				});
				Assert.Equal("any", ccw.ShowFilefolderDecryptionForm(true, true, false, 1).szCommand);
			}
		}

		// DispIds 105, 106, 107: OK; Next starts the first setup, or says it is missing; the reinstall notice.
		[Fact]
		public void ErrorMessagesReturnOkOrStartTheFirstSetup()
		{
			using (Installation eds = new Installation())
			{
				// The EX call puts its caption in lbError and its message text in LabeltoWrite.
				Click<ShowErrorMessage>("lbOK", f =>
				{
					Assert.Equal("Caption", Text(f, "lbError"));
					Assert.Equal("Disk full", Text(f, "LabeltoWrite"));
				});
				Assert.Equal(tagACTION.OK, ccw.ShowErrorMessageEX(IntPtr.Zero, false, false, "Caption", "Disk full").ACTION);

				// With these arguments the OK button reads Next.
				Click<ShowErrorMessage>("lbOK", f => Assert.Equal("Next", Text(f, "lbOK")));
				// Pressing Next returns NEXT and runs eDSfsu.exe, which eds.Ran records.
				Assert.Equal(tagACTION.NEXT, ccw.ShowErrorMessageEXK(true, false, "err_title", "err_0001").ACTION);
				Assert.Contains("eDSfsu.exe", eds.Ran);

				// With the setup program deleted, the Next click opens a second ShowErrorMessage,
				// so its handler is registered inside the first dialog's handler before that
				// click.
				File.Delete(Path.Combine(eds.Home, "eDSfsu.exe"));
				string said = null;
				Answer.When<ShowErrorMessage>(f =>
				{
					Click<ShowErrorMessage>("lbOK", e => said = Text(e, "LabeltoWrite"));
					Answer.Click(f, "lbOK");
				});
				// When the setup program is missing, the call returns CLOSE instead of NEXT, and
				// the captured second message names the missing program.
				Assert.Equal(tagACTION.CLOSE, ccw.ShowErrorMessageEXK(true, false, "err_title", "err_0001").ACTION);
				Assert.Equal("The first setup program cannot be found. Please reinstall eDataSecurity.", said);

				// The system error call shows the reinstall notice in a MessageForm and returns
				// OK.
				Click<MessageForm>("lbOK", f => Assert.Contains("reinstall eDataSecurity", Text(f, "lbDescription")));
				Assert.Equal(tagACTION.OK, ccw.ShowSystemErrorMessage().ACTION);
			}
		}

		// DispIds 220-248, 701-707: file name cut, percentage, cancel seen by Check…Cancel, close refused until released, the PSD timer.
		[Fact]
		public void ProgressFormsReportAndRefuseToCloseUntilReleased()
		{
			using (new Installation())
			{
				// No encryption progress form exists before CreateEncryptProgressForm, so asking
				// for its cancel state returns EXCEPTION.
				Assert.Equal(tagACTION.EXCEPTION, ccw.CheckEncryptProgressFormCancel().ACTION);
				ccw.CreateEncryptProgressForm();
				ccw.ShowEncryptProgressForm();
				// The show call does not block, so the form is taken from Application.OpenForms by
				// name.
				ProgressForm form = (ProgressForm)Application.OpenForms["ProgressForm"];
				// The path has 46 characters; the label keeps its first 26, then three dots, then
				// its last 4, so the text checked below has 33 characters.
				ccw.SetEncryptProgressFormFileName("C:\\Documents\\Reports\\2026\\December\\summary.doc");
				ccw.SetEncryptProgressFormPercentage(40);
				// The text is cut when the label paints, not when it is set, so the form is
				// painted at once.
				form.Refresh();
				// The condition never holds, so Pump runs to its limit of 50 and lets queued
				// painting and updates finish.
				Answer.Pump(() => false, 50);
				Assert.Equal("C:\\Documents\\Reports\\2026\\....doc", Text(form, "lbFileName"));
				Assert.Equal("40%", Text(form, "lbProcess"));
				// INITIAL means nothing has been cancelled yet; the Cancel click below turns it
				// into CANCEL.
				Assert.Equal(tagACTION.INITIAL, ccw.CheckEncryptProgressFormCancel().ACTION);
				Answer.Click(form, "lbCancel");
				Assert.Equal(tagACTION.CANCEL, ccw.CheckEncryptProgressFormCancel().ACTION);
				// Close is refused: the form stays visible and undisposed until
				// ReleaseEncryptProgressForm disposes it.
				form.Close();
				Assert.False(form.IsDisposed);
				Assert.True(form.Visible);
				ccw.ReleaseEncryptProgressForm();
				Assert.True(form.IsDisposed);

				// As with the encryption form, showing the PSD form before it has been created
				// returns EXCEPTION.
				Assert.Equal(tagACTION.EXCEPTION, ccw.ShowPSDProgressForm().ACTION);
				ccw.CreatePSDProgressForm();
				ccw.ShowPSDProgressForm();
				// The PSD form is a ProgressForm under the same name, with its own title and its
				// cancel button hidden.
				ProgressForm psd = (ProgressForm)Application.OpenForms["ProgressForm"];
				Assert.Equal("Personal Secure Drive", Text(psd, "lbPSDProgressFormTitle"));
				Assert.False(Answer.Find<Control>(psd, "lbCancel").Visible);
				// The second argument, 5%, appears at once, and the value then advances until it
				// reaches the third, 8%; Pump waits for that.
				ccw.SetPSDProgressFormPercentageTimer(10, 5, 8);
				Assert.Equal("5%", Text(psd, "lbProcess"));
				Answer.Pump(() => Text(psd, "lbProcess") == "8%");
				Assert.Equal("8%", Text(psd, "lbProcess"));
				// Hiding and showing the bar changes whether progressBar1 is visible.
				ccw.HidePSDProgressFormProgressBar();
				Assert.False(Answer.Find<Control>(psd, "progressBar1").Visible);
				ccw.ShowPSDProgressFormProgressBar();
				Assert.True(Answer.Find<Control>(psd, "progressBar1").Visible);
				// Unlike the encryption form's refused Close, closing the PSD form returns OK and
				// disposes it.
				Assert.Equal(tagACTION.OK, ccw.ClosePSDProgressForm().ACTION);
				Assert.True(psd.IsDisposed);
			}
		}

		// DispIds 190-198: the installation message form built in parts returns the pressed button's action.
		[Fact]
		public void MessageFormIsBuiltInPartsThenShown()
		{
			using (new Installation())
			{
				// A part call made before CreateMessageForm has no form to add to and returns
				// EXCEPTION.
				Assert.Equal(tagACTION.EXCEPTION, ccw.AddMessageFormDescriptionLine().ACTION);
				// Creates the form without showing it, so the description can be built in parts
				// before ShowMessageForm.
				ccw.CreateMessageForm("lbMessageTitle", "lbError", "COMMON", "stRetryForm", "COMMON", tagICONTYPE.WARNING, tagBUTTON.RETRY | tagBUTTON.CANCEL);
				// Trace: the description starts as "Copying ", Before puts "1. " in front, After
				// adds "a.txt", Line adds a line break, and the INI call adds the text under
				// lbPswdEmpty, which gives the description checked below.
				ccw.SetMessageFormDescriptionString("Copying ");
				ccw.AddMessageFormDescriptionBeforeString("1. ");
				ccw.AddMessageFormDescriptionAfterString("a.txt");
				ccw.AddMessageFormDescriptionLine();
				ccw.AddMessageFormDescriptionAfterINIString("lbPswdEmpty");
				ccw.SetMessageFormTopMost(true);
				Click<MessageForm>("lbRetry", f =>
				{
					Assert.Equal("eDataSecurity", f.Text);
					Assert.True(f.TopMost);
					Assert.Equal("1. Copying a.txt\nPlease enter a password.", Text(f, "lbDescription"));
				});
				// The RETRY flag's button gives RETRY; the CANCEL button is there too but is not
				// pressed.
				Assert.Equal(tagACTION.RETRY, ccw.ShowMessageForm().ACTION);
				Assert.Equal(tagACTION.OK, ccw.CloseMessageForm().ACTION);
				// After CloseMessageForm there is no form left, so showing it again returns
				// EXCEPTION.
				Assert.Equal(tagACTION.EXCEPTION, ccw.ShowMessageForm().ACTION);
			}
		}

		// DispIds 300-304: welcome, licence from its file, system note, the new supervisor password, complete.
		[Fact]
		public void FirstSetupWalksThroughItsDialogs()
		{
			using (Installation eds = new Installation())
			{
				Click<MessageForm>("lbNext");
				Assert.Equal(tagACTION.NEXT, ccw.ShowFirstSetupWelcomeForm().ACTION);

				// The licence dialog reads the file it is given and shows its contents as the
				// description.
				string licence = Path.Combine(eds.Home, "licence.txt");
				File.WriteAllText(licence, "You may use this software.");
				Click<MessageForm>("lbNext", f => Assert.Equal("You may use this software.", Text(f, "lbDescription")));
				Assert.Equal(tagACTION.NEXT, ccw.ShowFirstSetupLicenceForm(licence).ACTION);
				// A missing licence file brings up ShowErrorMessage instead, and the call returns
				// CANCEL.
				Click<ShowErrorMessage>("lbOK", f => Assert.Equal("The licence file cannot be found.", Text(f, "LabeltoWrite")));
				Assert.Equal(tagACTION.CANCEL, ccw.ShowFirstSetupLicenceForm(licence + ".missing").ACTION);
				// a licence of 80 lines scrolls, and the buttons stay on the screen
				File.WriteAllLines(licence, System.Linq.Enumerable.Repeat("You may use this software on one computer.", 80));
				// A licence of 80 lines goes into the scrolling txtDescription, and the form's
				// height is kept within the primary screen's working area.
				Click<MessageForm>("lbNext", f =>
				{
					Assert.True(Answer.Find<TextBox>(f, "txtDescription").Visible);
					Assert.InRange(f.Height, 0, Screen.PrimaryScreen.WorkingArea.Height);
				});
				Assert.Equal(tagACTION.NEXT, ccw.ShowFirstSetupLicenceForm(licence).ACTION);

				Click<MessageForm>("lbCancel");
				Assert.Equal(tagACTION.CANCEL, ccw.ShowFirstSetupSystemNoteForm().ACTION);

				// The first entry's confirmation lacks one letter, so a MessageForm refuses it;
				// the second, matching entry is returned in szCommand.
				Answer.When<FirstSetupInputForm>(f =>
				{
					Assert.Equal("New supervisor password:", Text(f, "lbNewSuPswd"));
					Type(f, "txtNewSuPswd", "newpass");
					Type(f, "txtConfirmSuPswd", "newpas");
					Click<MessageForm>("lbOK");
					Answer.Click(f, "lbOK");
					Type(f, "txtNewSuPswd", "newpass");
					Type(f, "txtConfirmSuPswd", "newpass");
					Answer.Click(f, "lbOK");
				});
				tagMESSAGE msg = ccw.ShowFirstSetupInputForm();
				Assert.Equal(tagACTION.OK, msg.ACTION);
				Assert.Equal("newpass", msg.szCommand);

				// The completion form's lbInitFnsh shows its text, and OK gives OK.
				Click<FirstSetupCompleteForm>("lbOK", f => Assert.Equal("The setup is complete.", Text(f, "lbInitFnsh")));
				Assert.Equal(tagACTION.OK, ccw.ShowFirstSetupCompleteForm().ACTION);
			}
		}

		// DispIds 350-363, 901: change supervisor password: input, progress message, failed files, recovery lists, complete.
		[Fact]
		public void ChangeSupervisorPasswordDialogs()
		{
			using (new Installation())
			{
				string refusal = null;
				Answer.When<ChangeSupPswdInputForm>(f =>
				{
					// "guess" is not the current supervisor password, so the change is refused
					// even though the new password and its confirmation match.
					Type(f, "txtCurrentSuPswd", "guess");
					Type(f, "txtNewSuPswd", "next");
					Type(f, "txtConfirmSuPswd", "next");
					Click<MessageForm>("lbOK", m => refusal = Text(m, "lbDescription"));
					Answer.Click(f, "lbOK");
					// "supervisor" is the current password in the Installation, so this attempt is
					// accepted.
					Type(f, "txtCurrentSuPswd", "supervisor");
					Type(f, "txtNewSuPswd", "next");
					Type(f, "txtConfirmSuPswd", "next");
					Answer.Click(f, "lbOK");
				});
				tagMESSAGE msg = ccw.ShowChangeSupPswdInputForm();
				Assert.Equal("The password is incorrect.", refusal);
				Assert.Equal(tagACTION.OK, msg.ACTION);
				// Only the new password comes back in szCommand.
				Assert.Equal("next", msg.szCommand);

				// This message form does not block; it is found by name and updated with the file
				// being worked on.
				ccw.ShowChangeSupPswdMessageForm();
				Form message = Application.OpenForms["ChangeSupPswdMessageForm"];
				ccw.SetChangeSupPswdMessageFormFilePath("C:\\data\\a.doc");
				Assert.Equal("C:\\data\\a.doc", Text(message, "lbFilePath"));
				// Close is refused; the form stays visible until CloseChangeSupPswdMessageForm
				// disposes it.
				message.Close();
				Assert.True(message.Visible);
				ccw.CloseChangeSupPswdMessageForm();
				Assert.True(message.IsDisposed);

				// The TPM variant opens under the same form name with an extra warning and its own
				// title.
				ccw.ShowTPMChangeSupPswdMessageForm();
				Form tpm = Application.OpenForms["ChangeSupPswdMessageForm"];
				Assert.Contains("The TPM keys will be renewed as well.", Text(tpm, "stChangeSuPswdWarn2"));
				Assert.Equal("Change supervisor password and TPM integration", Text(tpm, "lbChangeTPMIntegration"));
				ccw.CloseChangeSupPswdMessageForm();

				// Rows are added before the form is shown; the reason lands in the second column,
				// SubItems[1].
				ccw.CreateChangeSupPswdErrorFileListForm();
				ccw.AddChangeSupPswdErrorFileListFormFileFailed("C:\\data\\b.doc", "Locked");
				Click<ChangeSupPswdErrorFileListForm>("lbOK", f => Assert.Equal("Locked", Answer.Find<ListView>(f, "lstFile").Items[0].SubItems[1].Text));
				Assert.Equal(tagACTION.OK, ccw.ShowChangeSupPswdErrorFileListForm().ACTION);
				ccw.CloseChangeSupPswdErrorFileListForm();

				// Error files and retry files go into separate lists.
				ccw.CreateChangeSupPswdRecoveryFileForm();
				ccw.AddChangeSupPswdRecoveryFileFormErrorFile("C:\\data\\c.doc", "Failed");
				ccw.AddChangeSupPswdRecoveryFileFormRetryFile("C:\\data\\d.doc", "Retry");
				Click<ChangeSupPswdRecoveryFileForm>("lbCancel", f =>
				{
					Assert.Equal("C:\\data\\c.doc", Answer.Find<ListView>(f, "lstErrorFile").Items[0].Text);
					Assert.Equal("C:\\data\\d.doc", Answer.Find<ListView>(f, "lstRetryFile").Items[0].Text);
				});
				// The same form can be shown again before it is closed, and each showing returns
				// the action of the button pressed.
				Assert.Equal(tagACTION.CANCEL, ccw.ShowChangeSupPswdRecoveryFileForm().ACTION);
				Click<ChangeSupPswdRecoveryFileForm>("lbOK");
				Assert.Equal(tagACTION.OK, ccw.ShowChangeSupPswdRecoveryFileForm().ACTION);
				ccw.CloseChangeSupPswdRecoveryFileForm();

				// The completion notice is a MessageForm with the success text.
				Click<MessageForm>("lbOK", f => Assert.Equal("The supervisor password has been changed.", Text(f, "lbDescription")));
				Assert.Equal(tagACTION.OK, ccw.ShowChangeSupPswdCompleteForm().ACTION);
			}
		}

		// DispIds 700, 708-714: PSD confirmations, the list of existing drives, the supervisor password.
		[Fact]
		public void PersonalSecureDriveDialogs()
		{
			using (new Installation())
			{
				// The Yes and OK buttons give YES and OK.
				Click<MessageForm>("lbYes");
				Assert.Equal(tagACTION.YES, ccw.ShowCreateNewPSDConfirmForm().ACTION);
				Click<MessageForm>("lbOK");
				Assert.Equal(tagACTION.OK, ccw.ShowPSDMessageForm().ACTION);

				// Each added drive adds a line of its name, two spaces and its size after the
				// description, in the order added.
				ccw.CreateExistPSDConfirmForm();
				ccw.AddExistPSDConfirmFormExistPSD("PSD1", "100 MB");
				ccw.AddExistPSDConfirmFormExistPSD("PSD2", "200 MB");
				Click<MessageForm>("lbNo", f => Assert.EndsWith("\nPSD1  100 MB\nPSD2  200 MB", Text(f, "lbDescription")));
				Assert.Equal(tagACTION.NO, ccw.ShowExistPSDConfirmForm().ACTION);
				ccw.CloseExistPSDConfirmForm();

				Click<MessageForm>("lbNo");
				Assert.Equal(tagACTION.NO, ccw.ShowPSDRemoveConfirmForm().ACTION);

				// The PSD password prompt is a FingerPrintSetSuPswdForm; the accepted supervisor
				// password comes back in szCommand.
				Answer.When<FingerPrintSetSuPswdForm>(f =>
				{
					Assert.Equal("Enter the supervisor password:", Text(f, "lbEnterSuPswd"));
					Type(f, "txtPassword", "supervisor");
					Answer.Click(f, "lbOK");
				});
				Assert.Equal("supervisor", ccw.ShowPSDPwdInputForm().szCommand);
			}
		}

		// DispIds 800, 801: a second holder gets MUTEX until the first releases.
		[Fact]
		public void OnlyOneHolderTakesTheMutex()
		{
			using (new Installation())
			{
				CCWInterface other = new CCWForms();
				// The first CCWForms takes the mutex and gets OK.
				Assert.Equal(tagACTION.OK, ccw.InitMutex(false).ACTION);
				// With false the refused holder gets MUTEX and no dialog opens, since no handler
				// is waiting and the call would otherwise block.
				Assert.Equal(tagACTION.MUTEX, other.InitMutex(false).ACTION);
				// With true, the refused holder also shows the already-running message, so its
				// handler is registered first.
				Click<MessageForm>("lbOK", f => Assert.Equal("Another eDataSecurity program is running. Please close it and try again.", Text(f, "lbDescription")));
				Assert.Equal(tagACTION.MUTEX, other.InitMutex(true).ACTION);
				// Once the first holder releases, the second can take the mutex; it releases it
				// too.
				ccw.ReleaseMutex();
				Assert.Equal(tagACTION.OK, other.InitMutex(false).ACTION);
				other.ReleaseMutex();
			}
		}

		// DispIds 802, 803: empty, mismatched and invalid addresses are refused; a valid one is submitted.
		[Fact]
		public void MailAddressIsCheckedAndSubmitted()
		{
			using (new Installation())
			{
				var refusals = new System.Collections.Generic.List<string>();
				Answer.When<MailCollectForm>(f =>
				{
					// Three refused entries in turn: both boxes empty, two different addresses,
					// and text that is not an address; each refusal's description is recorded in
					// order.
					foreach (string[] entry in new[] { new[] { "", "" }, new[] { "a@b.example", "b@b.example" }, new[] { "not an address", "not an address" } })
					{
						Type(f, "txtMail", entry[0]);
						Type(f, "txtMailConfirm", entry[1]);
						Click<MessageForm>("lbOK", m => refusals.Add(Text(m, "lbDescription")));
						Answer.Click(f, "lbSubmit");
					}
					// a top-level domain of more than four letters is valid
					Type(f, "txtMail", "user@mail.example");
					Type(f, "txtMailConfirm", "user@mail.example");
					// Registered in case the address is refused; if it is accepted, no MessageForm
					// appears and this handler is never used.
					Click<MessageForm>("lbOK", m => refusals.Add(Text(m, "lbDescription")));
					Answer.Click(f, "lbSubmit");
					// A refused address leaves the dialog open, so Cancel closes it; the call then
					// returns, and the asserts below report what went wrong.
					if (f.Visible)
						Answer.Click(f, "lbCancel");
				});
				tagMESSAGE msg = ccw.ShowMailCollectForm(IntPtr.Zero);
				Assert.Equal(new[] { "The mail address must not be empty.", "The mail address and its confirmation differ.", "Please enter a valid mail address." }, refusals);
				Assert.Equal(tagACTION.SUBMIT, msg.ACTION);
				Assert.Equal("user@mail.example", msg.szCommand);
				// Drops the handler that the accepted address left unused, so that it cannot
				// answer the completion dialog.
				Answer.Forget();
				Click<MessageForm>("lbOK");
				Assert.Equal(tagACTION.OK, ccw.ShowMailCompleteForm(IntPtr.Zero).ACTION);
			}
		}

		// DispIds 900, 902-905: with or without TPM, the initial and key-lost variants, the backup.
		[Fact]
		public void TPMDialogs()
		{
			using (new Installation())
			{
				// Yes means with TPM and No means without.
				Click<MessageForm>("lbYes");
				Assert.Equal(tagACTION.WithTPM, ccw.ShowTPMConfirmForm().ACTION);
				Click<MessageForm>("lbNo");
				Assert.Equal(tagACTION.WithoutTPM, ccw.ShowTPMConfirmForm().ACTION);
				// The re-initial call uses TPMInitialForm with the key-lost title, while the plain
				// initial call shows the initialization title.
				Click<TPMInitialForm>("lbNext", f => Assert.Equal("TPM keys lost", Text(f, "lbTPMKeyLostTitle")));
				Assert.Equal(tagACTION.NEXT, ccw.ShowTPMReInitialForm().ACTION);
				Click<TPMInitialForm>("lbCancel", f => Assert.Equal("TPM initialization", Text(f, "lbTPMInitialTitle")));
				Assert.Equal(tagACTION.CANCEL, ccw.ShowTPMInitialForm().ACTION);
				Click<TPMBackupForm>("lbNext");
				Assert.Equal(tagACTION.NEXT, ccw.ShowTPMBackupForm().ACTION);
				// The TPM input call shows a FingerPrintSetSuPswdForm; Cancel gives CANCEL.
				Click<FingerPrintSetSuPswdForm>("lbCancel");
				Assert.Equal(tagACTION.CANCEL, ccw.ShowTPMInputForm().ACTION);
			}
		}

		// DispIds 100-104, 502: the other notices; the Notes view saves its text.
		[Fact]
		public void OtherNoticesShowTheirTextsAndTheNotesViewSaves()
		{
			using (Installation eds = new Installation())
			{
				// ShowMessage adds its second argument straight after the key's text with no
				// space: "Please enter a password." followed by "report.doc".
				Click<MessageForm>("lbOK", f => Assert.Equal("Please enter a password.report.doc", Text(f, "lbDescription")));
				ccw.ShowMessage("lbPswdEmpty", "report.doc");
				Click<MessageForm>("lbRetry");
				Assert.Equal(tagACTION.RETRY, ccw.ShowRetryForm().ACTION);
				// The description holds the message, the path and the third argument, 5, in
				// parentheses; the second argument, 6, does not appear.
				Click<MessageForm>("lbIgnore", f => Assert.Equal("The file cannot be handled.\nC:\\a.doc\n(5)", Text(f, "lbDescription")));
				Assert.Equal(tagACTION.IGNORE, ccw.ShowErrorHandleForm("C:\\a.doc", 6, 5).ACTION);
				Click<MessageForm>("lbYes", f => Assert.Equal("The file is hidden. Do you want to handle it?\nC:\\b.doc", Text(f, "lbDescription")));
				Assert.Equal(tagACTION.YES, ccw.ShowReplaceHiddenForm(1, "C:\\b.doc", 0, false).ACTION);
				// The result line shows the last argument, 3, over the one before it, 4.
				Click<MessageForm>("lbOK", f => Assert.Equal("File and folder encryption finished; files handled: 3 / 4", Text(f, "lbDescription")));
				ccw.ShowResultForm(2, 4, 3);

				string export = Path.Combine(eds.Home, "view.txt");
				Click<MessageForm>("lbOK", f => Assert.Equal("Dear reader", Text(f, "lbDescription")));
				// OK on the Notes view returns SAVE and writes the shown text to the export path.
				Assert.Equal(tagACTION.SAVE, ccw.ShowNotesViewForm("Dear reader", export).ACTION);
				Assert.Equal("Dear reader", File.ReadAllText(export));
				// Cancel returns CANCEL and writes nothing, so the file keeps the earlier text and
				// "Other" is never saved.
				Click<MessageForm>("lbCancel");
				Assert.Equal(tagACTION.CANCEL, ccw.ShowNotesViewForm("Other", export).ACTION);
				Assert.Equal("Dear reader", File.ReadAllText(export));
			}
		}
	}
}
