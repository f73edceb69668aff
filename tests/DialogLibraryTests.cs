using System;
using System.IO;
using System.Windows.Forms;
using TordeRio.EDS.Windows.Forms;
using Xunit;

namespace Tests
{
	public class DialogLibraryTests
	{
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
				MessageForm form = new MessageForm(null, "lbError", null, "lbPswdWrong", "COMMON", tagICONTYPE.ERROR, tagBUTTON.RETRY | tagBUTTON.IGNORE | tagBUTTON.CANCEL);
				form.AddDescriptionBeforeString("<");
				form.AddDescriptionLine();
				form.AddDescriptionAfterString("file.txt ");
				form.AddDescriptionAfterINIString("lbPswdEmpty");
				Answer.When<MessageForm>(f =>
				{
					Assert.Equal("Error", Answer.Find<Label>(f, "lbTitle").Text);
					Assert.Equal("<The password is incorrect.\nfile.txt Please enter a password.", Answer.Find<Label>(f, "lbDescription").Text);
					Assert.Equal("Retry", Answer.Find<Control>(f, "lbRetry").Text);
					Assert.Empty(f.Controls.Find("lbOK", true));
					Answer.Click(f, "lbIgnore");
				});
				form.ShowDialog();
				Assert.Equal(tagACTION.IGNORE, form.getMESSAGE().ACTION);

				Assert.Equal(tagACTION.YES, ShowAndClick(new MessageForm(null, null, null, null, null, tagICONTYPE.INFO, tagBUTTON.YES | tagBUTTON.NO), "lbYes"));
				Assert.Equal(tagACTION.NO, ShowAndClick(new MessageForm(null, null, null, null, null, tagICONTYPE.INFO, tagBUTTON.YES | tagBUTTON.NO), "lbNo"));
				Assert.Equal(tagACTION.NEXT, ShowAndClick(new MessageForm(null, null, null, null, null, tagICONTYPE.INFO, tagBUTTON.NEXT), "lbNext"));

				// without the language: captions as set, index 1 is OK
				MessageForm plain = new MessageForm(null, null, null, null, null, tagICONTYPE.ERROR, tagBUTTON.OK, false);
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
				File.WriteAllText(Path.Combine(eds.Home, "lang", "eDS_FR.ini"), "[ERROR]\nlbError=Erreur\n[PSD]\nonlyPSD=Disque\n");
				eds.Set("LANGUAGE", "FR");
				CReadINI ini = new CReadINI();
				Assert.Equal("", ini.iniReadVal("COMMON", "lbOK"));
				Assert.Equal("OK", ini.iniReadENVal("COMMON", "lbOK"));
				// COMMON in English comes before ERROR in French
				Assert.Equal("Error", ini.iniReadVal("lbError"));
				Assert.Equal("Disque", ini.iniReadVal("onlyPSD"));
				Assert.Equal("", ini.iniReadVal("noSuchKey"));
			}
		}
	}
}
