/*
 * Checks how Color parses hex strings. Six digits give an opaque colour, with or without a leading
 * #. Eight digits put alpha first. Empty, three-digit and non-hex strings throw ArgumentException,
 * through FromHEX or the implicit conversion.
 */
using Xunit;

namespace GrapeCity.ActiveReports.Blazor.Viewer.Tests;

public class ColorTests
{
    [Fact]
    public void Hex_strings_give_colours_and_bad_ones_throw()
    {
        var opaque = Color.FromHEX("#1A2B3C");
        Assert.Equal((0x1A, 0x2B, 0x3C, 255), (opaque.R, opaque.G, opaque.B, opaque.A));
        Assert.Equal(255, Color.FromHEX("1A2B3C").A);

        // The implicit string conversion reads 80 as alpha (128), then FF as red.
        Color translucent = "#80FF0000";
        Assert.Equal((255, 0, 0, 128), (translucent.R, translucent.G, translucent.B, translucent.A));

        Assert.Throws<ArgumentException>(() => Color.FromHEX(""));
        Assert.Throws<ArgumentException>(() => Color.FromHEX("#FFF"));
        Assert.Throws<ArgumentException>(() => Color.FromHEX("#GG0000"));
        Assert.Throws<ArgumentException>(() => { Color bad = "#"; });
    }
}
