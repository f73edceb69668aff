/*
 * Shows an installation-problem error dialog in the language selected by a two-letter code,
 * falling back to English, and reports the outcome as a tagMESSAGE. ShowLanguageErrorMessage maps
 * the code to one message constant and a button caption and passes both to ShowMessageBox, which
 * builds a MessageForm, shows it modally and disposes it. The result is OK once the dialog has
 * closed and EXCEPTION if anything in that sequence throws.
 */
using System;

namespace TordeRio.EDS.Windows.Forms
{
    /// <summary>
    /// No access modifier is given, so the class is internal and code outside this assembly cannot
    /// call it directly.
    /// </summary>
    class MutiLanguage
    {
        const string _EN =" Problems found in eDataSecurity software installation.  Please close all running programs and reinstall eDataSecurity.";
        const string _TU = "eDataSecurity yazılımının kurulumunda sorunlarla karşılaşıldı.  Lütfen tüm çalışan programları kapatıp eDataSecurity yazılımını tekrar yükleyin.";
        const string _TC = "Contoso eDataSecurity Management軟體安裝有誤，請關閉所有正在執行中的程式並重新安裝Contoso eDataSecurity Management。";
        const string _SV = "Problem funna i eDataSecurityprograminstallation.  Vänligen stäng alla program och installera om eDataSecurity.";
        const string _SC = "Contoso eDataSecurity Management软件安装有误，请关闭所有正在执行的程序并重新安装Contoso eDataSecurity Management。";
        const string _RU = "Во время установки программного обеспечения eDataSecurity возникли проблемы.  Закройте все работающие программы и переустановите ПО eDataSecurity.";
        const string _PT = " Problemas encontrados na instalação do software eDataSecurity.";
        const string _PL = "Wykryto problemy w instalacji programu eDataSecurity.  Zamknij wszystkie działające programy i ponownie zainstaluj program eDataSecurity.";
        const string _NO = "Det er problemer i eDataSecurity-programvareinstallasjonen.  Lukk alle programmer som kjører, og installer eDataSecurity på nytt.";
        const string _JP = "eDataSecurityソフトウェアのインストールで問題が見つかりました。実行しているすべてのプログラムを閉じ、eDataSecurityを再インストールしてください。";
        const string _IT = "Sono stati riscontrati dei problemi nell'installazione del software eDataSecurity.  Chiudere tutti i programmi in esecuzione ed installare di nuovo eDataSecurity.";
        const string _HU = "A program problémákat talált az eDataSecurity szoftver telepítésében.  Zárja be az összes futó programot, és telepítse újra az eDataSecurityt.";
        const string _GR = "Βρέθηκαν προβλήματα στην εγκατάσταση του eDataSecurity. Κλείστε όλα τα προγράμματα που βρίσκονται σε εκτέλεση και εγκαταστήστε ξανά το eDataSecurity.";
        const string _FR = "Problèmes détectés dans l'installation du logiciel eDataSecurity.  Veuillez fermer tous les programmes en cours d'exécution et réinstaller eDataSecurity.";
        const string _FI = "Ongelmia löytyi eDataSecurity -ohjelman asennuksesta.  Sulje kaikki käynnissä olevat ohjelmat ja asennae DataSecurity uudestaan.";
        const string _ES = "Se encontraron problemas con la instalación del software de eDataSecurity.  Por favor, cierre todos los programas en ejecución y reinstale eDataSecurity.";
        const string _DU = "Problemen gevonden in de installatie van eDataSecurity software.  Sluit alle uitgevoerde programma's en installeer de eDataSecurity opnieuw.";
        const string _DE = "Probleme bei der eDataSecurity Softwareinstallation aufgetreten.  Bitte schließen Sie alle geöffneten Programme und installieren DataSecurity neu.";
        const string _DA = "Problemer fundet i softwareinstallationen af eDataSecurity.  Luk alle kørende programmer, og geninstaller eDataSecurity.";
        const string _CZ = "Byly nalezeny problémy v instalaci softwaru eDataSecurity.  Ukonèete všechny spuštìné programy a nainstalujte program eDataSecurity znovu.";
 
        /// <summary>
        /// The switch passes _TU_OK, _TC_OK, _SC_OK and _ES_OK by name and the literal "OK" for
        /// every other language, which matches the value those languages' constants hold.
        /// </summary>
        const string _TU_OK = "Tamam";
        const string _TC_OK = "確定";
        const string _SV_OK = "OK";
        const string _SC_OK = "确定";
        const string _RU_OK = "OK";
        const string _PT_OK = "OK";
        const string _PL_OK = "OK";
        const string _NO_OK = "OK";
        const string _JP_OK = "OK";
        const string _IT_OK = "OK";
        const string _HU_OK = "OK";
        const string _GR_OK = "OK";
        const string _FR_OK = "OK";
        const string _FI_OK = "OK";
        const string _ES_OK = "Aceptar";
        const string _DU_OK = "OK";
        const string _DE_OK = "OK";
        const string _DA_OK = "OK";
        const string _CZ_OK = "OK";
        const string _EN_OK = "OK";
        /// <summary>
        /// Matching is exact and case-sensitive, so "tu" takes the default branch; a null language
        /// also reaches default, because a switch on a null string matches no case label.
        /// </summary>
        public static tagMESSAGE ShowLanguageErrorMessage(string language)
        {
            switch (language)
            {
                case "TU":
                    return ShowMessageBox(_TU,_TU_OK); //Turkish
                case "TC" :
                    return ShowMessageBox(_TC,_TC_OK);
                case "SV" :
                    return ShowMessageBox(_SV, "OK");
                case "SC":
                    return ShowMessageBox(_SC, _SC_OK); 
                case "RU" :
                    return ShowMessageBox(_RU,"OK"); //Russian
                case "PT" :
                    return ShowMessageBox(_PT,"OK");      //Portuguese
                case "PL" :
                    return ShowMessageBox(_PL, "OK");            //Polish
                case "NO" :
                    return ShowMessageBox(_NO, "OK"); //Norwegian
                case "JP" :
                    return ShowMessageBox(_JP, "OK"); //Japanese
                case "IT" :
                    return ShowMessageBox(_IT, "OK");     //Italian
                case "HU":
                    return ShowMessageBox(_HU, "OK"); //Hungarian
                case "GR" :
                    return ShowMessageBox(_GR, "OK"); //Greek
                case "FR" :
                    return ShowMessageBox(_FR, "OK"); //French
                case "FI" :
                    return ShowMessageBox(_FI, "OK"); //Finish
                case "ES" :
                    return ShowMessageBox(_ES, _ES_OK); // Spanish
                case "DU":
                    return ShowMessageBox(_DU, "OK");                 //Dutch
                case "DE" :
                    return ShowMessageBox(_DE, "OK");    //German
                case "DA" :
                    return ShowMessageBox(_DA, "OK"); //Danish
                case "CZ" :
                    return ShowMessageBox(_CZ, "OK"); //Czech
                // Any code without its own case, including "EN", ends here and gets the English
                // text.
                default:
                    return ShowMessageBox(_EN,"OK");
            }
        }
        /// <summary>
        /// The new tagMESSAGE starts with ACTION at 0, which is tagACTION.EXCEPTION, so only a
        /// completed show-and-dispose sequence moves it to OK.
        /// </summary>
        private static tagMESSAGE ShowMessageBox(string text,string ButtonText)
        {
            tagMESSAGE ResultForm = new tagMESSAGE();
            try
            {
                // All five text arguments are null and the content is filled in by the setter
                // calls below; the icon is fixed to ERROR and the buttons to OK alone, so the
                // dialog offers a single button in every language.
                Windows.Forms.MessageForm MessageForm = new MessageForm(null, null, null , null, null, tagICONTYPE.ERROR, tagBUTTON.OK, false);
                MessageForm.SetTitleString("");
                MessageForm.SetDescriptionString(text);
                MessageForm.SetHelpButtonVisible(false);
                MessageForm.SetButtonText(1, ButtonText); //OK Button for turkey / greek / russian/......
                // ShowDialog blocks until the window closes; the button pressed is never read, so
                // ACTION becomes OK however the dialog was dismissed.
                MessageForm.ShowDialog();
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here once the modal loop returns.
                MessageForm.Dispose();
                ResultForm.ACTION = tagACTION.OK;
            }
            catch (System.Exception e)
            {
                // Any exception from construction, the setters or ShowDialog stops here and
                // reaches the caller only as EXCEPTION, without its details.
                ResultForm.ACTION = tagACTION.EXCEPTION;
            }
            return ResultForm;
        }
    }
}
