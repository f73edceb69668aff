/*
 * Defines the COM-visible contract through which COM clients open this library's dialogs and get a
 * result back, together with the enums and the result struct that cross that boundary. Most
 * members return a tagMESSAGE whose ACTION field carries the outcome, while icons and button sets
 * go in as tagICONTYPE and tagBUTTON values. Progress bars, the message form and several list
 * forms are exposed as separate create, show, set, add, check and close or release members, so a
 * caller drives each window through a series of calls rather than one.
 */
using System;
using System.Runtime.InteropServices;

namespace TordeRio.EDS.Windows.Forms
{
	#region enumerable define 20070927

    /// <summary>
    /// Members after the first take consecutive values, so EC_DEFAULT is 6; these are plain ints
    /// and keep their meaning only while the order stays fixed.
    /// </summary>
    public enum EC_ENCODING : int 
    {
        EC_ENGLISH = 0,
        EC_WESTERN,
        EC_CHINESE_TRADITIONAL,
        EC_CHINESE_SIMPLIFIED,
        EC_JAPANESE,
        EC_KOREAN,
        EC_DEFAULT,
    }

    /// <summary>
    /// Values are implicit and consecutive, from EXCEPTION at 0 to WithoutTPM at 23; because they
    /// reach COM clients as ints, a new member belongs at the end, since inserting one in the
    /// middle renumbers every member after it.
    /// </summary>
    public enum tagACTION : int
    {
        /// <summary>
        /// Being zero, EXCEPTION is also what a freshly created tagMESSAGE holds until ACTION is
        /// assigned.
        /// </summary>
        EXCEPTION = 0,
        INITIAL,
        CLOSE,
        OK,
        YES,
        NO,
        CANCEL,
        PREV,
        NEXT, 
        RETRY, 
        IGNORE, 
        TEXT,
        ATT,
        ALL, 
        OPEN,
        HIDDEN_YES,
        HIDDEN_NO,
        SAVE,
        MUTEX,       //06.26 Mantis0002496 Mutex Error Message
        MORE,
        SUBMIT ,     //06.26 Mantis0002646 Submit Log
        TERMINATE,   //TerminateProcess Button
        WithTPM,
        WithoutTPM

    }

    /// <summary>
    /// The Flags attribute and power-of-two values let buttons be combined with bitwise OR; for
    /// example OK | CANCEL is 0x6, and a test such as (value &amp; tagBUTTON.NO) != 0 picks out a
    /// single button.
    /// </summary>
    [FlagsAttribute]
    public enum tagBUTTON : int
    {
        CLOSE = 0x00000001,
        OK = 0x00000002,
        CANCEL = 0x00000004,
        YES = 0x00000008,
        NO = 0x00000010,
        IGNORE = 0x00000020,
        RETRY = 0x00000040,
        NEXT = 0x00000080,
        PREV = 0x00000100,
        MORE = 0x00000200,
    }

    public enum tagENCRYPTFORMTYPE : int
    {
        NOTES_TEXT = 0,
        NOTES_ATT,
        OUTLOOK_TEXT,
        OUTLOOK_ATT,
        FES
    }
    /// <summary>
    /// Values run from 0 to 7; MutiLanguage passes ERROR, which is 1, when it builds its error
    /// dialog.
    /// </summary>
    public enum tagICONTYPE : int
    {
        WARNING = 0,
        ERROR,
        HELP,
        INFO,
        ENCRYPT,
        DECRYPT,
        PSD,
        KEY
    }

    /// <summary>
    /// szCommand : 1 / 0; 이벤트 발생 버튼: 1, 이벤트 미발생 상세/ 0
    /// ACTION : 할 행위
    /// </summary>
	[StructLayout(LayoutKind.Sequential)]
    public struct tagMESSAGE
    {
        /// <summary>
        /// Sequential layout keeps the fields in declaration order when the struct is marshaled, so
        /// szCommand must stay first and ACTION second for COM clients that read the struct.
        /// </summary>
        public string szCommand;
        public tagACTION ACTION;
    }


    #endregion enumerable define
    /// <summary>
    /// The GUID is the interface's COM identity; changing it, or reordering members of this
    /// interface (exposed as dual by default, so declaration order sets the vtable slots), breaks
    /// clients built against the current layout.
    /// </summary>
    [Guid("564F8B5E-CBCC-4222-A703-A951B8588D03")]
    public interface CCWInterface
    {
        #region Notes

        /// <summary>
        /// Each DispId is the number a late-bound client uses to invoke a member, so the values
        /// must stay unique and unchanged; they are grouped in ranges by area, such as the 500s for
        /// Notes, the 600s for Outlook and the 700s for PSD.
        /// </summary>
        [DispId(500)]
        tagMESSAGE ShowNotesEncryption(System.IntPtr Handle, int nEncryptionType);

        [DispId(501)]
        tagMESSAGE ShowNotesDecrytion(System.IntPtr Handle, string szCipher);
        [DispId(502)]
        tagMESSAGE ShowNotesViewForm(string szString, string szExportfile);
        #endregion Notes

        #region Outlook

        [DispId(600)]
        tagMESSAGE ShowOutlookAttEncryptionForm(System.IntPtr Handle);

        [DispId(601)]
        tagMESSAGE ShowOutlooktxtEncryptionForm(System.IntPtr Handle);

        [DispId(602)]
        tagMESSAGE ShowOutlookDecForm(System.IntPtr Handle, string szCipher);

        #endregion Outlook

        #region MSN

        [DispId(400)]
        tagMESSAGE ShowMSNEncForm(System.IntPtr Handle);

        #endregion MSN

        #region MAIN FORM
        [DispId(100)]
        void ShowMessage(string szKeyword,string szFindWord);

        [DispId(101)]
        tagMESSAGE ShowRetryForm();

        [DispId(105)]
        tagMESSAGE ShowErrorMessageEX(System.IntPtr Handle, bool noFirstSetup, bool callSetup, string lbCaption, string errorMessage);

        /// <summary>
        /// Unlike ShowErrorMessageEX, this variant takes key strings for the caption and the
        /// message instead of the text itself, and no window handle.
        /// </summary>
        [DispId(106)]
        tagMESSAGE ShowErrorMessageEXK(bool noFirstSetup, bool callSetup, string lbCaptionKey, string errorMessageKey);
        [DispId(107)]
        tagMESSAGE ShowSystemErrorMessage();

        /// <summary>
        /// DispIds 102 to 104 are declared after 105 to 107; dispatch numbers do not depend on
        /// declaration order, but vtable slots do, so the listed order must be kept as it is.
        /// </summary>
        [DispId(102)]
        tagMESSAGE ShowErrorHandleForm(string szFilename, int APErrorCode, int APIErrorCode);

        [DispId(103)]
        tagMESSAGE ShowReplaceHiddenForm(int nType, string szFilename, int nDescription, bool bCheckboxshow);

        /// <param name="nType">0: 전체 암호화 1: 솔루션 2: 파일 & 폴더 암호화 3: 문서 보안 4: 외장하드 디스크 보안 5: 가상디스크생성 6: Mail.Notes 암호화, 7: Mail.Outlook 암호화 8: MSN Client 암호화</param>
        /// <param name="nFilecount">총 파일 개수</param>
        /// <param name="nHandledfilecount">처리한 파일 개수</param>
        [DispId(104)]
        void ShowResultForm(int nType, int nFilecount, int nHandledfilecount);
        #endregion MAIN FORM 

        #region FilefolderEncryption

        [DispId(200)]
        tagMESSAGE ShowFilefolderEncryptionForm();

        [DispId(201)]
        tagMESSAGE ShowFilefolderDecryptionForm(bool bCBVisable, bool bCBChecked, bool bCBEnable, int nLabelDescription);

        #endregion FilefolderEncryption

        #region Encrypt ProgressBar
        /// <summary>
        /// The encrypt progress members 220 to 228 mirror the decrypt members 240 to 248 one for
        /// one at the same offset; for example 226 and 246 both set the percentage.
        /// </summary>
        [DispId(220)]
        void CreateEncryptProgressForm();

        [DispId(221)]
        void ShowEncryptProgressForm();

        [DispId(222)]
        void HideEncryptProgressForm();

        [DispId(223)]
        void SetEncryptProgressFormCancelButtonEnable();

        [DispId(224)]
        void SetEncryptProgressFormCancelButtonDisable();

        [DispId(225)]
        void SetEncryptProgressFormFileName(string szFileName);

        [DispId(226)]
        void SetEncryptProgressFormPercentage(int nPercentage);

        /// <summary>
        /// The interface has no callback, so a caller learns of a cancel only by calling this
        /// member and reading the ACTION it returns.
        /// </summary>
        [DispId(227)]
        tagMESSAGE CheckEncryptProgressFormCancel();

        [DispId(228)]
        void ReleaseEncryptProgressForm();

        #endregion Encrypt ProgressBar

        #region Decrypt ProgressBar
        [DispId(240)]
        void CreateDecryptProgressForm();

        [DispId(241)]
        void ShowDecryptProgressForm();

        [DispId(242)]
        void HideDecryptProgressForm();

        [DispId(243)]
        void SetDecryptProgressFormCancelButtonEnable();

        [DispId(244)]
        void SetDecryptProgressFormCancelButtonDisable();

        [DispId(245)]
        void SetDecryptProgressFormFileName(string szFileName);

        [DispId(246)]
        void SetDecryptProgressFormPercentage(int nPercentage);

        [DispId(247)]
        tagMESSAGE CheckDecryptProgressFormCancel();

        [DispId(248)]
        void ReleaseDecryptProgressForm();

        #endregion Decrypt ProgressBar

        #region Installation
        /// <summary>
        /// The buttons arrive as one tagBUTTON combination, for example tagBUTTON.YES |
        /// tagBUTTON.NO, which is 0x18, and the icon as a single tagICONTYPE value.
        /// </summary>
        [DispId(190)]
        tagMESSAGE CreateMessageForm(string szCaption, string szTitle, string szTitleSection, string szDescription, string szDescriptionSection, tagICONTYPE IconType, tagBUTTON ButtonCollection);

        [DispId(191)]
        tagMESSAGE AddMessageFormDescriptionBeforeString(string szDescription);

        [DispId(192)]
        tagMESSAGE AddMessageFormDescriptionLine();

        [DispId(193)]
        tagMESSAGE AddMessageFormDescriptionAfterString(string szDescription);

        [DispId(194)]
        tagMESSAGE AddMessageFormDescriptionAfterINIString(string szKey);

        [DispId(195)]
        tagMESSAGE ShowMessageForm();

        [DispId(196)]
        tagMESSAGE CloseMessageForm();

        [DispId(197)]
        tagMESSAGE SetMessageFormDescriptionString(string szDescription);

        [DispId(198)]
        tagMESSAGE SetMessageFormTopMost(bool TopFlag);

        [DispId(300)]
        tagMESSAGE  ShowFirstSetupLicenceForm(string szLicenseFilePath);

        [DispId(301)]
        tagMESSAGE ShowFirstSetupSystemNoteForm();

        [DispId(302)]
        tagMESSAGE ShowFirstSetupInputForm();

        [DispId(303)]
        tagMESSAGE ShowFirstSetupCompleteForm();

        [DispId(304)]
        tagMESSAGE ShowFirstSetupWelcomeForm();
        #endregion Installation

        #region Change supervisor password

        [DispId(351)]
        tagMESSAGE ShowChangeSupPswdInputForm();

        [DispId(352)]
        tagMESSAGE ShowChangeSupPswdMessageForm();

        [DispId(353)]
        tagMESSAGE SetChangeSupPswdMessageFormFilePath(string szFilePath);

        [DispId(354)]
        tagMESSAGE CloseChangeSupPswdMessageForm();

        [DispId(355)]
        tagMESSAGE CreateChangeSupPswdErrorFileListForm();

        [DispId(356)]
        tagMESSAGE ShowChangeSupPswdErrorFileListForm();

        /// <summary>
        /// Each failed file is added by its own call with a path and a state string, so a list of n
        /// files takes n calls.
        /// </summary>
        [DispId(357)]
        tagMESSAGE AddChangeSupPswdErrorFileListFormFileFailed(string szFilePath, string szFileState);

        [DispId(358)]
        tagMESSAGE CloseChangeSupPswdErrorFileListForm();

        [DispId(359)]
        tagMESSAGE CreateChangeSupPswdRecoveryFileForm();

        [DispId(360)]
        tagMESSAGE ShowChangeSupPswdRecoveryFileForm();

        [DispId(361)]
        tagMESSAGE AddChangeSupPswdRecoveryFileFormErrorFile(string szFilePath, string szFileState);

        [DispId(362)]
        tagMESSAGE AddChangeSupPswdRecoveryFileFormRetryFile(string szFilePath, string szFileState);

        [DispId(363)]
        tagMESSAGE CloseChangeSupPswdRecoveryFileForm();

        /// <summary>
        /// This member uses 350, just below the 351 to 363 range of the rest of this group.
        /// </summary>
        [DispId(350)]
        tagMESSAGE ShowChangeSupPswdCompleteForm();


        #endregion Supervistor password
        #region PSD

        [DispId(700)]
        tagMESSAGE ShowCreateNewPSDConfirmForm();

        [DispId(701)]
        tagMESSAGE CreatePSDProgressForm();

        [DispId(702)]
        tagMESSAGE ShowPSDProgressForm();

        [DispId(703)]
        tagMESSAGE SetPSDProgressFormPercentage(int nPercentage);

        [DispId(704)]
        tagMESSAGE SetPSDProgressFormPercentageTimer(int nInterval, int nPercentage, int nPercentageMAX);

        [DispId(705)]
        tagMESSAGE ShowPSDProgressFormProgressBar();

        [DispId(706)]
        tagMESSAGE HidePSDProgressFormProgressBar();

        [DispId(707)]
        tagMESSAGE ClosePSDProgressForm();

        [DispId(708)]
        tagMESSAGE ShowPSDMessageForm();

        [DispId(709)]
        tagMESSAGE ShowPSDPwdInputForm();

        /// <summary>
        /// Create PSD Confirm Form (Exsit PSD)
        /// </summary>
        [DispId(710)]
        tagMESSAGE CreateExistPSDConfirmForm();

        /// <summary>
        /// Show PSD Confirm Form (Exsit PSD)
        /// </summary>
        [DispId(711)]
        tagMESSAGE ShowExistPSDConfirmForm();

        /// <summary>
        /// Add existed PSD Information
        /// </summary>
        [DispId(712)]
        tagMESSAGE AddExistPSDConfirmFormExistPSD(string szDiskLabel, string szDiskSize);

        /// <summary>
        /// Close Exist PSD Confirm Form
        /// </summary>
        [DispId(713)]
        tagMESSAGE CloseExistPSDConfirmForm();

        [DispId(714)]
        tagMESSAGE ShowPSDRemoveConfirmForm();
        #endregion PSD

        #region Tools

        /// <summary>
        /// InitMutex returns a tagMESSAGE while ReleaseMutex is void, so only acquiring reports an
        /// outcome to the caller.
        /// </summary>
        [DispId(800)]
        tagMESSAGE InitMutex(bool bShowErrMsg);

        [DispId(801)]
        void ReleaseMutex();

        #endregion
        #region MAIL FILTER (eDataController 20080130)
        [DispId(802)]
        tagMESSAGE ShowMailCollectForm(System.IntPtr Handle);

        [DispId(803)]
        tagMESSAGE ShowMailCompleteForm(System.IntPtr Handle);
        #endregion MAIL FILTER (eDataController 20080130)

        #region TPM
        [DispId(900)]
        tagMESSAGE ShowTPMConfirmForm();
        
        [DispId(901)]
        tagMESSAGE ShowTPMChangeSupPswdMessageForm();

        [DispId(902)]
        tagMESSAGE ShowTPMReInitialForm();

        [DispId(903)]
        tagMESSAGE ShowTPMInputForm();

        [DispId(904)]
        tagMESSAGE ShowTPMInitialForm();

        [DispId(905)]
        tagMESSAGE ShowTPMBackupForm();
        #endregion TPM
	}
}
