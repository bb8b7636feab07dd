/*
 * Checks HoverColor, including lowercase hex input, and UnicodeToChar on fixed values.
 */
using IxdeRix.Greetd.UI.Common;
using Xunit;

public class HelpersTests
{
    [Fact]
    public void HoverColorIsADarkerShadeOfTheTile()
    {
        Assert.Equal("#006600", Helpers.HoverColor("#008000"));
        // 0xFF × 4 / 5 = 204, written as CC.
        Assert.Equal("#CCCC00", Helpers.HoverColor("#FFff00"));
    }

    [Fact]
    public void UnicodeToCharGivesTheGlyphOfAHexCodePoint()
    {
        Assert.Equal("\uE77B", Helpers.UnicodeToChar("E77B"));
    }
}
