/*
 * Exposes the dialogs to native callers as a COM-visible class implementing CCWInterface. One-shot
 * dialogs are built, shown modally through ShowModal, and answer with the dialog's tagMESSAGE.
 * Their texts come from language-file sections and keys assembled from a feature name. Long-lived
 * forms stay in fields across calls: the progress windows, the installer message, the
 * supervisor-password lists and the existing-drive confirmation. Success is reported as ACTION OK
 * through Done. InitMutex and ReleaseMutex hold one named mutex across calls.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TordeRio.EDS.Windows.Forms
{
	/// <summary>
	/// The class the native eDS programs create and call through CCWInterface. Forms built by a
	/// Create… member stay in a field until their Close… or Release… member; a member called before
	/// its Create… returns an EXCEPTION message and does nothing.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("7C1D3E0A-52B4-4F7B-9E36-2F6A1B8C4D91")]
	[ProgId("TordeRio.EDS.Windows.Forms.CCWForms")]
	public class CCWForms : CCWInterface
	{
		/// <summary>
		/// The name has no Global\ prefix, so Windows keeps it local to the caller's session, and
		/// the single-instance check applies per session.
		/// </summary>
		private const string m_MUTEX_NAME = "TordeRio.EDS.Windows.Forms.CCWForms";

		private ProgressForm m_EncryptProgressForm;
		private ProgressForm m_DecryptProgressForm;
		private ProgressForm m_PSDProgressForm;
		/// <summary>
		/// Kept so that a new timer request or ClosePSDProgressForm can dispose the timer that is
		/// still advancing m_PSDProgressForm.
		/// </summary>
		private System.Windows.Forms.Timer m_PSDProgressTimer;
		private MessageForm m_MessageForm;
		private MessageForm m_ExistPSDConfirmForm;
		private ChangeSupPswdMessageForm m_ChangeSupPswdMessageForm;
		private ChangeSupPswdErrorFileListForm m_ChangeSupPswdErrorFileListForm;
		private ChangeSupPswdRecoveryFileForm m_ChangeSupPswdRecoveryFileForm;
		/// <summary>
		/// Holds the mutex from a successful InitMutex until ReleaseMutex; otherwise null.
		/// </summary>
		private Mutex m_Mutex;

		#region helpers
		/// <summary>
		/// The success reply: a new tagMESSAGE whose ACTION is OK, with every other field left at
		/// its default.
		/// </summary>
		private static tagMESSAGE Done()
		{
			tagMESSAGE msg = new tagMESSAGE();
			msg.ACTION = tagACTION.OK;
			return msg;
		}

		/// <summary>
		/// Blocks until the dialog closes, then returns what the dialog's getMESSAGE reports.
		/// NativeWindow.FromHandle returns null for IntPtr.Zero and for any handle with no
		/// NativeWindow in this process, so the owner may be null.
		/// </summary>
		private static tagMESSAGE ShowModal(Dialog form, IntPtr Handle)
		{
			form.ShowDialog(NativeWindow.FromHandle(Handle));
			return form.getMESSAGE();
		}

		/// <summary>
		/// A message of the feature's section: its title is lb{szName}Title and its description
		/// st{szName}.
		/// </summary>
		private static MessageForm CreateMessage(string szName, string szSection, tagICONTYPE IconType, tagBUTTON Buttons)
		{
			// For example, szName "RetryForm" with section "COMMON" gives title key
			// lbRetryFormTitle and description key stRetryForm, both read from COMMON, with a null
			// caption.
			return new MessageForm(null, "lb" + szName + "Title", szSection, "st" + szName, szSection, IconType, Buttons);
		}

		private static tagMESSAGE ShowFeatureMessage(string szName, string szSection, tagICONTYPE IconType, tagBUTTON Buttons)
		{
			// Shown with IntPtr.Zero as the owner, so none of these feature messages gets an owner
			// window.
			return ShowModal(CreateMessage(szName, szSection, IconType, Buttons), IntPtr.Zero);
		}

		private static tagMESSAGE ShowDecryption(IntPtr Handle, string szCipher)
		{
			OutlookHtmlDecryptionForm form = new OutlookHtmlDecryptionForm();
			bool bCheck = false;
			// The cipher text is handed over before ShowDialog, so the form has it when it opens.
			form.getInMessage(szCipher, ref bCheck);
			return ShowModal(form, Handle);
		}

		private static void Release(Dialog form)
		{
			// Null is accepted. After Close and Dispose the form cannot be shown again, so every
			// caller also sets its field to null.
			if (form != null)
			{
				form.Close();
				form.Dispose();
			}
		}

		private static void Release(ProgressForm form)
		{
			if (form != null)
			{
				// The flag is set before Close because Close runs the form's closing logic
				// immediately; set afterwards, it would reach a form that is already closed and
				// disposed.
				form.m_bClose = true;
				Release((Dialog)form);
			}
		}
		#endregion

		#region Notes, Outlook, MSN, file and folder
		public tagMESSAGE ShowNotesEncryption(IntPtr Handle, int nEncryptionType)
		{
			// The same NotesBothEncForm serves Notes, Outlook attachment and text, MSN, and file
			// or folder encryption; only the owner handle differs between them.
			return ShowModal(new NotesBothEncForm(), Handle);
		}

		public tagMESSAGE ShowNotesDecrytion(IntPtr Handle, string szCipher)
		{
			return ShowDecryption(Handle, szCipher);
		}

		/// <summary>OK saves the text to szExportfile.</summary>
		public tagMESSAGE ShowNotesViewForm(string szString, string szExportfile)
		{
			// Reads lbNotesViewFormTitle and stNotesViewForm from NOTES; the description is then
			// set to the text being viewed.
			MessageForm form = CreateMessage("NotesViewForm", "NOTES", tagICONTYPE.INFO, tagBUTTON.OK | tagBUTTON.CANCEL);
			form.SetDescriptionString(szString);
			tagMESSAGE msg = ShowModal(form, IntPtr.Zero);
			if (msg.ACTION == tagACTION.OK)
			{
				// WriteAllText creates or overwrites the file in UTF-8 without a byte-order mark.
				// An I/O exception propagates to the COM caller as a failed call.
				File.WriteAllText(szExportfile, szString);
				// SAVE is reported only after the write succeeds. CANCEL or any other answer is
				// returned unchanged and nothing is written.
				msg.ACTION = tagACTION.SAVE;
			}
			return msg;
		}

		public tagMESSAGE ShowOutlookAttEncryptionForm(IntPtr Handle)
		{
			return ShowModal(new NotesBothEncForm(), Handle);
		}

		public tagMESSAGE ShowOutlooktxtEncryptionForm(IntPtr Handle)
		{
			return ShowModal(new NotesBothEncForm(), Handle);
		}

		public tagMESSAGE ShowOutlookDecForm(IntPtr Handle, string szCipher)
		{
			return ShowDecryption(Handle, szCipher);
		}

		public tagMESSAGE ShowMSNEncForm(IntPtr Handle)
		{
			return ShowModal(new NotesBothEncForm(), Handle);
		}

		public tagMESSAGE ShowFilefolderEncryptionForm()
		{
			return ShowModal(new NotesBothEncForm(), IntPtr.Zero);
		}

		public tagMESSAGE ShowFilefolderDecryptionForm(bool bCBVisable, bool bCBChecked, bool bCBEnable, int nLabelDescription)
		{
			OutlookHtmlDecryptionForm form = new OutlookHtmlDecryptionForm();
			// nLabelDescription picks the label key; for example, 2 gives lbFileDecText2. The
			// three flags go to the form's checkbox settings.
			form.SetFilefolderDecryption(bCBVisable, bCBChecked, bCBEnable, "lbFileDecText" + nLabelDescription);
			return ShowModal(form, IntPtr.Zero);
		}
		#endregion

		#region main form
		public void ShowMessage(string szKeyword, string szFindWord)
		{
			// The description key szKeyword is read from COMMON and szFindWord is appended after
			// it. The dialog's answer is dropped because this member returns nothing.
			MessageForm form = new MessageForm(null, "lbMessageTitle", "COMMON", szKeyword, null, tagICONTYPE.INFO, tagBUTTON.OK);
			form.AddDescriptionAfterString(szFindWord);
			ShowModal(form, IntPtr.Zero);
		}

		public tagMESSAGE ShowRetryForm()
		{
			return ShowFeatureMessage("RetryForm", "COMMON", tagICONTYPE.WARNING, tagBUTTON.RETRY | tagBUTTON.CANCEL);
		}

		public tagMESSAGE ShowErrorMessageEX(IntPtr Handle, bool noFirstSetup, bool callSetup, string lbCaption, string errorMessage)
		{
			// The caption and message arrive as finished text. ShowErrorMessageEXK below takes
			// keys and looks both up first.
			return ShowModal(new ShowErrorMessage(noFirstSetup, callSetup, lbCaption, errorMessage), Handle);
		}

		public tagMESSAGE ShowErrorMessageEXK(bool noFirstSetup, bool callSetup, string lbCaptionKey, string errorMessageKey)
		{
			CReadINI ini = new CReadINI();
			// Both values are read through CReadINI before the dialog is built, so the form only
			// ever sees text.
			return ShowModal(new ShowErrorMessage(noFirstSetup, callSetup, ini.iniReadVal(lbCaptionKey), ini.iniReadVal(errorMessageKey)), IntPtr.Zero);
		}

		public tagMESSAGE ShowSystemErrorMessage()
		{
			// Room for 64 characters is reserved for the native call. The language name it writes
			// chooses which language-error dialog MutiLanguage shows.
			StringBuilder szLanguage = new StringBuilder(64);
			CPlatformInvoke.HT_GetUserDefaultLangStringW(szLanguage);
			return MutiLanguage.ShowLanguageErrorMessage(szLanguage.ToString());
		}

		public tagMESSAGE ShowErrorHandleForm(string szFilename, int APErrorCode, int APIErrorCode)
		{
			// The description key is null, so the body is made only of the parts appended below:
			// error text, line break, file name, line break, and the API code in parentheses.
			MessageForm form = new MessageForm(null, "lbErrorHandleFormTitle", "FES", null, null, tagICONTYPE.ERROR, tagBUTTON.RETRY | tagBUTTON.IGNORE | tagBUTTON.CANCEL);
			// D4 pads to four digits: APErrorCode 12 gives key err_0012, 12345 stays err_12345,
			// and -5 gives err_-0005.
			form.AddDescriptionAfterINIString(string.Format("err_{0:D4}", APErrorCode));
			form.AddDescriptionLine();
			form.AddDescriptionAfterString(szFilename);
			form.AddDescriptionLine();
			// For example, APIErrorCode 5 is shown as "(5)" on its own line.
			form.AddDescriptionAfterString("(" + APIErrorCode + ")");
			return ShowModal(form, IntPtr.Zero);
		}

		public tagMESSAGE ShowReplaceHiddenForm(int nType, string szFilename, int nDescription, bool bCheckboxshow)
		{
			// For example, nType 1 and nDescription 3 give key stReplaceHiddenForm1_3 in FES; the
			// file name follows on a new line.
			MessageForm form = new MessageForm(null, "lbReplaceHiddenFormTitle", "FES", "stReplaceHiddenForm" + nType + "_" + nDescription, "FES", tagICONTYPE.WARNING, tagBUTTON.YES | tagBUTTON.NO);
			form.AddDescriptionLine();
			form.AddDescriptionAfterString(szFilename);
			return ShowModal(form, IntPtr.Zero);
		}

		public void ShowResultForm(int nType, int nFilecount, int nHandledfilecount)
		{
			MessageForm form = new MessageForm(null, "lbResultFormTitle", "FES", "stResultForm" + nType, "FES", tagICONTYPE.INFO, tagBUTTON.OK);
			// For example, 7 handled of 10 appends " 7 / 10" after the stResultForm text.
			form.AddDescriptionAfterString(" " + nHandledfilecount + " / " + nFilecount);
			ShowModal(form, IntPtr.Zero);
		}
		#endregion

		#region encrypt and decrypt progress
		public void CreateEncryptProgressForm()
		{
			// Only creates the form; ShowEncryptProgressForm makes it visible. Every setter below
			// acts on this same instance until ReleaseEncryptProgressForm.
			m_EncryptProgressForm = new ProgressForm(tagICONTYPE.ENCRYPT);
		}

		public void ShowEncryptProgressForm()
		{
			if (m_EncryptProgressForm != null) m_EncryptProgressForm.Show();
		}

		public void HideEncryptProgressForm()
		{
			if (m_EncryptProgressForm != null) m_EncryptProgressForm.Hide();
		}

		public void SetEncryptProgressFormCancelButtonEnable()
		{
			if (m_EncryptProgressForm != null) m_EncryptProgressForm.SetCancelButtonEnable();
		}

		public void SetEncryptProgressFormCancelButtonDisable()
		{
			if (m_EncryptProgressForm != null) m_EncryptProgressForm.SetCancelButtonDisable();
		}

		public void SetEncryptProgressFormFileName(string szFileName)
		{
			if (m_EncryptProgressForm != null) m_EncryptProgressForm.SetFileName(szFileName);
		}

		public void SetEncryptProgressFormPercentage(int nPercentage)
		{
			if (m_EncryptProgressForm != null) m_EncryptProgressForm.SetPercentage(nPercentage);
		}

		public tagMESSAGE CheckEncryptProgressFormCancel()
		{
			// The caller polls this during the operation, and the form's CheckCancel supplies the
			// answer.
			return m_EncryptProgressForm != null ? m_EncryptProgressForm.CheckCancel() : new tagMESSAGE();
		}

		public void ReleaseEncryptProgressForm()
		{
			Release(m_EncryptProgressForm);
			// Clearing the field makes later setters no-ops and a second release harmless.
			m_EncryptProgressForm = null;
		}

		public void CreateDecryptProgressForm()
		{
			// A separate field from the encryption form, so both can exist at the same time.
			m_DecryptProgressForm = new ProgressForm(tagICONTYPE.DECRYPT);
		}

		public void ShowDecryptProgressForm()
		{
			if (m_DecryptProgressForm != null) m_DecryptProgressForm.Show();
		}

		public void HideDecryptProgressForm()
		{
			if (m_DecryptProgressForm != null) m_DecryptProgressForm.Hide();
		}

		public void SetDecryptProgressFormCancelButtonEnable()
		{
			if (m_DecryptProgressForm != null) m_DecryptProgressForm.SetCancelButtonEnable();
		}

		public void SetDecryptProgressFormCancelButtonDisable()
		{
			if (m_DecryptProgressForm != null) m_DecryptProgressForm.SetCancelButtonDisable();
		}

		public void SetDecryptProgressFormFileName(string szFileName)
		{
			if (m_DecryptProgressForm != null) m_DecryptProgressForm.SetFileName(szFileName);
		}

		public void SetDecryptProgressFormPercentage(int nPercentage)
		{
			if (m_DecryptProgressForm != null) m_DecryptProgressForm.SetPercentage(nPercentage);
		}

		public tagMESSAGE CheckDecryptProgressFormCancel()
		{
			return m_DecryptProgressForm != null ? m_DecryptProgressForm.CheckCancel() : new tagMESSAGE();
		}

		public void ReleaseDecryptProgressForm()
		{
			Release(m_DecryptProgressForm);
			m_DecryptProgressForm = null;
		}
		#endregion

		#region installation
		public tagMESSAGE CreateMessageForm(string szCaption, string szTitle, string szTitleSection, string szDescription, string szDescriptionSection, tagICONTYPE IconType, tagBUTTON ButtonCollection)
		{
			// The installer builds one message over several calls: create, any Add or Set calls,
			// show, then close. Each Add call appends to the description in call order.
			m_MessageForm = new MessageForm(szCaption, szTitle, szTitleSection, szDescription, szDescriptionSection, IconType, ButtonCollection);
			return Done();
		}

		public tagMESSAGE AddMessageFormDescriptionBeforeString(string szDescription)
		{
			if (m_MessageForm == null) return new tagMESSAGE();
			m_MessageForm.AddDescriptionBeforeString(szDescription);
			return Done();
		}

		public tagMESSAGE AddMessageFormDescriptionLine()
		{
			if (m_MessageForm == null) return new tagMESSAGE();
			m_MessageForm.AddDescriptionLine();
			return Done();
		}

		public tagMESSAGE AddMessageFormDescriptionAfterString(string szDescription)
		{
			if (m_MessageForm == null) return new tagMESSAGE();
			m_MessageForm.AddDescriptionAfterString(szDescription);
			return Done();
		}

		public tagMESSAGE AddMessageFormDescriptionAfterINIString(string szKey)
		{
			if (m_MessageForm == null) return new tagMESSAGE();
			m_MessageForm.AddDescriptionAfterINIString(szKey);
			return Done();
		}

		public tagMESSAGE ShowMessageForm()
		{
			// Closing a ShowDialog window hides it without disposing it, so the form can be edited
			// and shown again until CloseMessageForm.
			return m_MessageForm != null ? ShowModal(m_MessageForm, IntPtr.Zero) : new tagMESSAGE();
		}

		public tagMESSAGE CloseMessageForm()
		{
			if (m_MessageForm == null) return new tagMESSAGE();
			Release(m_MessageForm);
			m_MessageForm = null;
			return Done();
		}

		public tagMESSAGE SetMessageFormDescriptionString(string szDescription)
		{
			if (m_MessageForm == null) return new tagMESSAGE();
			m_MessageForm.SetDescriptionString(szDescription);
			return Done();
		}

		public tagMESSAGE SetMessageFormTopMost(bool TopFlag)
		{
			if (m_MessageForm == null) return new tagMESSAGE();
			// Affects the window while it is open and any later ShowMessageForm.
			m_MessageForm.TopMost = TopFlag;
			return Done();
		}

		/// <summary>The licence's text; without the file, the error and CANCEL.</summary>
		public tagMESSAGE ShowFirstSetupLicenceForm(string szLicenseFilePath)
		{
			if (!File.Exists(szLicenseFilePath))
			{
				// An error is shown first, and then CANCEL is returned, the same answer as the
				// user cancelling the licence page.
				CPlatformInvoke.ShowErrorMessage(IntPtr.Zero, 7, 0L);
				tagMESSAGE msg = new tagMESSAGE();
				msg.ACTION = tagACTION.CANCEL;
				return msg;
			}
			MessageForm form = CreateMessage("FirstSetupLicenceForm", "eDSmanager", tagICONTYPE.INFO, tagBUTTON.NEXT | tagBUTTON.CANCEL);
			// The whole file is read at once; ReadAllText detects a byte-order mark and otherwise
			// reads it as UTF-8.
			form.SetDescriptionString(File.ReadAllText(szLicenseFilePath));
			return ShowModal(form, IntPtr.Zero);
		}

		public tagMESSAGE ShowFirstSetupSystemNoteForm()
		{
			return ShowFeatureMessage("FirstSetupSystemNoteForm", "eDSmanager", tagICONTYPE.INFO, tagBUTTON.NEXT | tagBUTTON.CANCEL);
		}

		public tagMESSAGE ShowFirstSetupInputForm()
		{
			return ShowModal(new FirstSetupInputForm(), IntPtr.Zero);
		}

		public tagMESSAGE ShowFirstSetupCompleteForm()
		{
			return ShowModal(new FirstSetupCompleteForm(), IntPtr.Zero);
		}

		public tagMESSAGE ShowFirstSetupWelcomeForm()
		{
			return ShowFeatureMessage("FirstSetupWelcomeForm", "eDSmanager", tagICONTYPE.INFO, tagBUTTON.NEXT | tagBUTTON.CANCEL);
		}
		#endregion

		#region change supervisor password
		public tagMESSAGE ShowChangeSupPswdCompleteForm()
		{
			return ShowFeatureMessage("ChangeSupPswdCompleteForm", "eDSmanager", tagICONTYPE.INFO, tagBUTTON.OK);
		}

		public tagMESSAGE ShowChangeSupPswdInputForm()
		{
			return ShowModal(new ChangeSupPswdInputForm(), IntPtr.Zero);
		}

		public tagMESSAGE ShowChangeSupPswdMessageForm()
		{
			// Modeless: Show returns at once, so the native caller keeps working and updates the
			// path through SetChangeSupPswdMessageFormFilePath. ShowTPMChangeSupPswdMessageForm
			// uses the same field with true.
			m_ChangeSupPswdMessageForm = new ChangeSupPswdMessageForm(false);
			m_ChangeSupPswdMessageForm.Show();
			return Done();
		}

		public tagMESSAGE SetChangeSupPswdMessageFormFilePath(string szFilePath)
		{
			if (m_ChangeSupPswdMessageForm == null) return new tagMESSAGE();
			m_ChangeSupPswdMessageForm.SetChSuPwdValue(szFilePath);
			return Done();
		}

		public tagMESSAGE CloseChangeSupPswdMessageForm()
		{
			if (m_ChangeSupPswdMessageForm == null) return new tagMESSAGE();
			// Set before Release closes the form, the same order Release uses for progress forms.
			m_ChangeSupPswdMessageForm.m_bClose = true;
			Release(m_ChangeSupPswdMessageForm);
			m_ChangeSupPswdMessageForm = null;
			return Done();
		}

		public tagMESSAGE CreateChangeSupPswdErrorFileListForm()
		{
			// Lifecycle: create, add failed files, show modally, then close. Entries are shown in
			// the order added.
			m_ChangeSupPswdErrorFileListForm = new ChangeSupPswdErrorFileListForm();
			return Done();
		}

		public tagMESSAGE ShowChangeSupPswdErrorFileListForm()
		{
			return m_ChangeSupPswdErrorFileListForm != null ? ShowModal(m_ChangeSupPswdErrorFileListForm, IntPtr.Zero) : new tagMESSAGE();
		}

		public tagMESSAGE AddChangeSupPswdErrorFileListFormFileFailed(string szFilePath, string szFileState)
		{
			if (m_ChangeSupPswdErrorFileListForm == null) return new tagMESSAGE();
			m_ChangeSupPswdErrorFileListForm.AddFileFailed(szFilePath, szFileState);
			return Done();
		}

		public tagMESSAGE CloseChangeSupPswdErrorFileListForm()
		{
			if (m_ChangeSupPswdErrorFileListForm == null) return new tagMESSAGE();
			Release(m_ChangeSupPswdErrorFileListForm);
			m_ChangeSupPswdErrorFileListForm = null;
			return Done();
		}

		public tagMESSAGE CreateChangeSupPswdRecoveryFileForm()
		{
			// Lifecycle: create, add error and retry files, show modally, then close.
			m_ChangeSupPswdRecoveryFileForm = new ChangeSupPswdRecoveryFileForm();
			return Done();
		}

		public tagMESSAGE ShowChangeSupPswdRecoveryFileForm()
		{
			return m_ChangeSupPswdRecoveryFileForm != null ? ShowModal(m_ChangeSupPswdRecoveryFileForm, IntPtr.Zero) : new tagMESSAGE();
		}

		public tagMESSAGE AddChangeSupPswdRecoveryFileFormErrorFile(string szFilePath, string szFileState)
		{
			if (m_ChangeSupPswdRecoveryFileForm == null) return new tagMESSAGE();
			m_ChangeSupPswdRecoveryFileForm.AddErrorFile(szFilePath, szFileState);
			return Done();
		}

		public tagMESSAGE AddChangeSupPswdRecoveryFileFormRetryFile(string szFilePath, string szFileState)
		{
			if (m_ChangeSupPswdRecoveryFileForm == null) return new tagMESSAGE();
			m_ChangeSupPswdRecoveryFileForm.AddRetryFile(szFilePath, szFileState);
			return Done();
		}

		public tagMESSAGE CloseChangeSupPswdRecoveryFileForm()
		{
			if (m_ChangeSupPswdRecoveryFileForm == null) return new tagMESSAGE();
			Release(m_ChangeSupPswdRecoveryFileForm);
			m_ChangeSupPswdRecoveryFileForm = null;
			return Done();
		}
		#endregion

		#region PSD
		public tagMESSAGE ShowCreateNewPSDConfirmForm()
		{
			return ShowFeatureMessage("CreateNewPSDConfirmForm", "PSD", tagICONTYPE.PSD, tagBUTTON.YES | tagBUTTON.NO);
		}

		public tagMESSAGE CreatePSDProgressForm()
		{
			m_PSDProgressForm = new ProgressForm(tagICONTYPE.PSD);
			// The cancel button is disabled right after creation; the encryption and decryption
			// forms leave its state to the caller.
			m_PSDProgressForm.SetCancelButtonDisable();
			return Done();
		}

		public tagMESSAGE ShowPSDProgressForm()
		{
			if (m_PSDProgressForm == null) return new tagMESSAGE();
			m_PSDProgressForm.Show();
			return Done();
		}

		public tagMESSAGE SetPSDProgressFormPercentage(int nPercentage)
		{
			if (m_PSDProgressForm == null) return new tagMESSAGE();
			m_PSDProgressForm.SetPercentage(nPercentage);
			return Done();
		}

		/// <summary>
		/// From nPercentage, the bar rises by one every nInterval ms until nPercentageMAX.
		/// </summary>
		public tagMESSAGE SetPSDProgressFormPercentageTimer(int nInterval, int nPercentage, int nPercentageMAX)
		{
			if (m_PSDProgressForm == null) return new tagMESSAGE();
			// Disposing the old timer stops it, so two timers never advance the same bar.
			if (m_PSDProgressTimer != null) m_PSDProgressTimer.Dispose();
			ProgressForm form = m_PSDProgressForm;
			// The Tick delegate captures nCurrent and form, so each tick advances this one counter
			// on the form that was current when the timer was requested.
			int nCurrent = nPercentage;
			form.SetPercentage(nCurrent);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			// Interval must be at least 1; the Forms timer throws ArgumentOutOfRangeException for
			// smaller values.
			timer.Interval = nInterval;
			timer.Tick += delegate
			{
				// For example, nPercentage 40, nPercentageMAX 43 and nInterval 500 show 41, 42 and
				// 43 about half a second apart, and the next tick stops the timer. If nPercentage
				// is already at or above the maximum, the first tick stops it. Once the form is
				// disposed, the next tick stops it.
				if (nCurrent < nPercentageMAX && !form.IsDisposed)
				{
					form.SetPercentage(++nCurrent);
				}
				else
				{
					// Stopped but not disposed; it stays in m_PSDProgressTimer until the next
					// request or ClosePSDProgressForm disposes it.
					timer.Stop();
				}
			};
			timer.Start();
			m_PSDProgressTimer = timer;
			return Done();
		}

		public tagMESSAGE ShowPSDProgressFormProgressBar()
		{
			if (m_PSDProgressForm == null) return new tagMESSAGE();
			m_PSDProgressForm.ShowProgressBar();
			return Done();
		}

		public tagMESSAGE HidePSDProgressFormProgressBar()
		{
			if (m_PSDProgressForm == null) return new tagMESSAGE();
			m_PSDProgressForm.HideProgressBar();
			return Done();
		}

		public tagMESSAGE ClosePSDProgressForm()
		{
			if (m_PSDProgressForm == null) return new tagMESSAGE();
			// The timer goes before the form, so no tick can run against a released form.
			if (m_PSDProgressTimer != null) m_PSDProgressTimer.Dispose();
			m_PSDProgressTimer = null;
			Release(m_PSDProgressForm);
			m_PSDProgressForm = null;
			return Done();
		}

		public tagMESSAGE ShowPSDMessageForm()
		{
			return ShowFeatureMessage("PSDMessageForm", "PSD", tagICONTYPE.PSD, tagBUTTON.OK);
		}

		public tagMESSAGE ShowPSDPwdInputForm()
		{
			return ShowModal(new FingerPrintSetSuPswdForm(), IntPtr.Zero);
		}

		public tagMESSAGE CreateExistPSDConfirmForm()
		{
			// Only built here. Existing drives are added through AddExistPSDConfirmFormExistPSD
			// before ShowExistPSDConfirmForm displays the list.
			m_ExistPSDConfirmForm = CreateMessage("ExistPSDConfirmForm", "PSD", tagICONTYPE.PSD, tagBUTTON.YES | tagBUTTON.NO);
			return Done();
		}

		public tagMESSAGE ShowExistPSDConfirmForm()
		{
			return m_ExistPSDConfirmForm != null ? ShowModal(m_ExistPSDConfirmForm, IntPtr.Zero) : new tagMESSAGE();
		}

		public tagMESSAGE AddExistPSDConfirmFormExistPSD(string szDiskLabel, string szDiskSize)
		{
			if (m_ExistPSDConfirmForm == null) return new tagMESSAGE();
			m_ExistPSDConfirmForm.AddDescriptionLine();
			// Each drive gets a new line holding its label, two spaces and its size.
			m_ExistPSDConfirmForm.AddDescriptionAfterString(szDiskLabel + "  " + szDiskSize);
			return Done();
		}

		public tagMESSAGE CloseExistPSDConfirmForm()
		{
			if (m_ExistPSDConfirmForm == null) return new tagMESSAGE();
			Release(m_ExistPSDConfirmForm);
			m_ExistPSDConfirmForm = null;
			return Done();
		}

		public tagMESSAGE ShowPSDRemoveConfirmForm()
		{
			return ShowFeatureMessage("PSDRemoveConfirmForm", "PSD", tagICONTYPE.PSD, tagBUTTON.YES | tagBUTTON.NO);
		}
		#endregion

		#region tools and mail
		/// <summary>
		/// Takes the eDS programs' single-instance mutex; MUTEX when another holder has it.
		/// </summary>
		public tagMESSAGE InitMutex(bool bShowErrMsg)
		{
			bool bCreated;
			// With initiallyOwned true, the calling thread owns the mutex whenever bCreated is
			// true. A second InitMutex while the mutex is held finds it already existing and
			// returns MUTEX, even from the same process.
			Mutex mutex = new Mutex(true, m_MUTEX_NAME, out bCreated);
			if (!bCreated)
			{
				// Closes only this new handle; the existing holder keeps the mutex.
				mutex.Close();
				if (bShowErrMsg)
				{
					ShowModal(new MessageForm(null, "lbError", null, "stMutexError", null, tagICONTYPE.ERROR, tagBUTTON.OK), IntPtr.Zero);
				}
				tagMESSAGE msg = new tagMESSAGE();
				msg.ACTION = tagACTION.MUTEX;
				return msg;
			}
			// Kept until ReleaseMutex, which must run on the thread that called InitMutex.
			m_Mutex = mutex;
			return Done();
		}

		public void ReleaseMutex()
		{
			if (m_Mutex != null)
			{
				// Mutex.ReleaseMutex throws ApplicationException when called from a thread that
				// does not own the mutex.
				m_Mutex.ReleaseMutex();
				m_Mutex.Close();
				m_Mutex = null;
			}
		}

		public tagMESSAGE ShowMailCollectForm(IntPtr Handle)
		{
			return ShowModal(new MailCollectForm(), Handle);
		}

		public tagMESSAGE ShowMailCompleteForm(IntPtr Handle)
		{
			// Owned by the caller's window handle, unlike the feature messages shown through
			// ShowFeatureMessage.
			return ShowModal(CreateMessage("MailCompleteForm", "eDSmanager", tagICONTYPE.INFO, tagBUTTON.OK), Handle);
		}
		#endregion

		#region TPM
		/// <summary>YES is WithTPM, NO WithoutTPM.</summary>
		public tagMESSAGE ShowTPMConfirmForm()
		{
			tagMESSAGE msg = ShowFeatureMessage("TPMConfirmForm", "TPM", tagICONTYPE.KEY, tagBUTTON.YES | tagBUTTON.NO | tagBUTTON.CANCEL);
			// CANCEL, and any other answer, passes through unchanged.
			if (msg.ACTION == tagACTION.YES) msg.ACTION = tagACTION.WithTPM;
			else if (msg.ACTION == tagACTION.NO) msg.ACTION = tagACTION.WithoutTPM;
			return msg;
		}

		public tagMESSAGE ShowTPMChangeSupPswdMessageForm()
		{
			// Shares m_ChangeSupPswdMessageForm with the non-TPM variant, so the same file-path
			// and close members act on it.
			m_ChangeSupPswdMessageForm = new ChangeSupPswdMessageForm(true);
			m_ChangeSupPswdMessageForm.Show();
			return Done();
		}

		public tagMESSAGE ShowTPMReInitialForm()
		{
			// ShowTPMReInitialForm passes true and ShowTPMInitialForm passes false; otherwise both
			// show the same form modally.
			return ShowModal(new TPMInitialForm(true), IntPtr.Zero);
		}

		public tagMESSAGE ShowTPMInputForm()
		{
			// The same password form as ShowPSDPwdInputForm.
			return ShowModal(new FingerPrintSetSuPswdForm(), IntPtr.Zero);
		}

		public tagMESSAGE ShowTPMInitialForm()
		{
			return ShowModal(new TPMInitialForm(false), IntPtr.Zero);
		}

		public tagMESSAGE ShowTPMBackupForm()
		{
			return ShowModal(new TPMBackupForm(), IntPtr.Zero);
		}
		#endregion
	}
}
