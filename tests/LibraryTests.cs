using Xunit;

namespace VokabelTrainer.Tests
{
	public class MultilingualTests
	{
		[Fact]
		public void StringByIdInBothLanguages()
		{
			Multilingual.Multilingual ml = new Multilingual.Multilingual(Multilingual.enmLanguage.german);
			Assert.Equal("Abbrechen", ml.GetLanguageString("3"));
			ml.Language = Multilingual.enmLanguage.english;
			Assert.Equal("Cancel", ml.GetLanguageString("3"));
			Assert.Equal(string.Empty, ml.GetLanguageString("999"));
		}
	}
}
