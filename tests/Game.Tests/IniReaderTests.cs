/*
 * Checks IniReader.Parse and its typed getters: section and key names ignore case, a missing
 * section or key returns the default given, and lines before the first section header are dropped.
 */
using Xunit;

public class IniReaderTests
{
    [Fact]
    public void ParsesSectionsKeysCommentsAndDefaults()
    {
        IniReader ini = new IniReader();
        // The text has a ';' comment line, CRLF endings, a line with spaces around '=', a key
        // repeated in another case, an empty section, a line with no '=' and a line with an empty
        // key.
        ini.Parse("; tools\r\n[Skill]\r\nName=Slash\r\nCD = 2\r\nRate=0.5\r\nname=Other\r\n\r\n[Empty]\r\nnoequals\r\n=novalue\r\n");

        // The later name=Other does not replace the first value, so Slash comes back.
        Assert.Equal("Slash", ini.GetString("skill", "NAME", "x"));
        Assert.Equal(0.5f, ini.GetFloat("Skill", "rate", 0f));
        Assert.Equal(0.5, ini.GetDouble("Skill", "rate", 0));
        // The spaced line "CD = 2" does not yield 2 for cd, so the default 7 comes back; 449 shows
        // that a value that is not a number also gives the default.
        Assert.Equal(7, ini.GetInt("Skill", "cd", 7));
        Assert.Equal(7, ini.GetInt("Skill", "Name", 7));
        Assert.Equal("none", ini.GetString("Missing", "name", "none"));
        // The Empty section exists but holds no entries, because both of its lines are dropped;
        // the comment line makes no section, which leaves a count of two.
        Assert.Empty(ini.Data["empty"]);
        Assert.Equal(2, ini.Data.Count);
    }

    [Fact]
    public void KeysBeforeAnySectionAreDropped()
    {
        IniReader ini = new IniReader();
        ini.Parse("key=1\n[a]\nkey=2\n");

        Assert.Equal(2, ini.GetInt("a", "key", 0));
        Assert.Single(ini.Data);
    }
}
