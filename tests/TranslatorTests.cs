/*
 * Checks how the Translator singleton parses msgid and msgstr pairs, how it falls back for missing
 * keys and images, its once-per-key warnings, and what a failed language switch leaves in place.
 * Load gives it the image keys a, b and c with the images first, second and null, so that each
 * fallback can be observed.
 */
using UnityEngine;
using Xunit;

public class TranslatorTests : GameTest
{
	static readonly Texture first = new Texture { name = "first" }, second = new Texture { name = "second" };

	static Translator Load(string text)
	{
		Translator t = Translator.Instance;
		t.SetImageKeys(new[] { "a", "b", "c" });
		t.LoadLanguage(new TextAsset("xx", text), new[] { first, second, null });
		return t;
	}

	[Theory]
	[InlineData("\r\n")]
	[InlineData("\r")]
	[InlineData("\n")]
	public void EveryLineEndingWithCommentsAndALastLineWithoutAnEnding(string end)
	{
		// For each of the three line endings, a comment line, a blank line and a last line with no
		// ending must all parse.
		Translator t = Load("# comment" + end + end + "msgid \"Hello\"" + end + "msgstr \"Hej med dig\"" + end + "msgid \"Bye\"" + end + "msgstr \"Farvel\"");
		Assert.Equal("Hej med dig", t.Translate("Hello"));
		Assert.Equal("Farvel", t.Translate("Bye"));
	}

	[Fact]
	public void MissingKeysAndImagesFallBackAndWarnOncePerKeyWhenAsked()
	{
		Translator t = Load("msgid \"Hello\"\nmsgstr \"Hej\"");
		Assert.Equal("Nope", Translator.gettext("Nope"));
		// Key c maps to a null image and zzz to no image at all; both fall back to the first
		// image.
		Assert.Same(second, Translator.getimage("b"));
		Assert.Same(first, Translator.getimage("c"));
		Assert.Same(first, Translator.getimage("zzz"));
		// With warnOnlyOnce set, a repeated missing key logs once; once it is cleared, the key
		// logs on every call.
		t.warnOnlyOnce = true;
		t.Translate("Once");
		t.Translate("Once");
		t.warnOnlyOnce = false;
		t.Translate("Twice");
		t.Translate("Twice");
		Assert.Equal(1, Count(Output, "No translation for key: Once"));
		Assert.Equal(2, Count(Output, "No translation for key: Twice"));
	}

	[Fact]
	public void AnUnknownLanguageKeepsTheLoadedOneAndLogsAnError()
	{
		Play("wait 1");
		TranslationController controller = Get<TranslationController>("SwitchLevel");
		controller.SetLanguage("da");
		// Loading fr fails, so da stays active together with its images.
		controller.SetLanguage("fr");
		Assert.Equal("da", Translator.Instance.getActiveLang());
		Assert.Contains("error: Couldn't load translations for language: fr", Output);
		Assert.Equal("credits_da", Translator.getimage("credits").name);
	}

	static int Count(string text, string part)
	{
		// Splitting on the part gives one more piece than there are non-overlapping occurrences.
		return text.Split(part).Length - 1;
	}
}
