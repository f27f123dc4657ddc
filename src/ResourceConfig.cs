/// <summary>
/// Supplies fixed text through static methods that each return a string literal, so callers get
/// messages, labels, keys, paths and format patterns by calling a method instead of writing the
/// literal inline. The ReturnArgument methods hand back their string argument unchanged. No method
/// reads or changes shared state, so calls can come in any order and be repeated freely. String
/// literals are interned, so repeated calls to one method yield the same string instance.
/// </summary>
public class ResourceConfig
{
    /// <summary>
    /// A single dot, which callers can concatenate as a sentence end or as a separator.
    /// </summary>
    public static string PeriodText()
    {
        return ".";
    }
    public static string HidePaysText()
    {
        return "Hide Pays";
    }
    /// <summary>
    /// Identity helper that returns the argument as given, so null comes back null and an empty
    /// string stays empty. Every ReturnArgument method in this class behaves the same way.
    /// </summary>
    public static string ReturnArgument01(string a)
    {
        return a;
    }
    /// <summary>
    /// The leading and trailing spaces let it sit between two words: "x" + IsNotAText() + "bool"
    /// gives "x is not a bool".
    /// </summary>
    public static string IsNotAText()
    {
        return " is not a ";
    }
    public static string FailuresText()
    {
        return "failures";
    }
    /// <summary>
    /// The leading space lets it follow a word directly, so "bool" + ArrayText() gives "bool
    /// array".
    /// </summary>
    public static string ArrayText()
    {
        return " array";
    }
    public static string ReturnArgument02(string a)
    {
        return a;
    }
    /// <summary>
    /// Ends with a space so a name can be appended straight after it without a separator.
    /// </summary>
    public static string BoolArrayEmptyMessage()
    {
        return "The bool array cannot have 0 entries when setting ";
    }
    public static string ReasonText()
    {
        return "reason";
    }
    public static string ReturnArgument05(string a)
    {
        return a;
    }
    public static string ReturnArgument06(string a)
    {
        return a;
    }
    public static string ReturnArgument07(string a)
    {
        return a;
    }
    public static string ReturnArgument08(string a)
    {
        return a;
    }
    public static string ReturnArgument09(string a)
    {
        return a;
    }
    public static string ReturnArgument10(string a)
    {
        return a;
    }
    public static string FalseText()
    {
        return "false";
    }
    public static string ReturnArgument11(string a)
    {
        return a;
    }
    /// <summary>
    /// A comma followed by a space, for joining items into a readable list such as "a, b".
    /// </summary>
    public static string CommaSeparatorText()
    {
        return ", ";
    }
    public static string GreaterThanText()
    {
        return ">";
    }
    public static string GamesV2Path()
    {
        return "Json/gamesV2";
    }
    public static string CountValidationsKey()
    {
        return "countValidations";
    }
    public static string ReturnArgument12(string a)
    {
        return a;
    }
    public static string FetchText()
    {
        return "Fetch";
    }
    public static string ReturnArgument13(string a)
    {
        return a;
    }
    public static string DownText()
    {
        return "down";
    }
    public static string PushText()
    {
        return "PUSH";
    }
    public static string CustomVerifyMessage()
    {
        return "Custom verifyNetCheckData - Null or empty customMethodExpectedData!";
    }
    /// <summary>
    /// The trailing space separates the prefix from the name that follows, as in "Loading level".
    /// </summary>
    public static string LoadingPrefix()
    {
        return "Loading ";
    }
    public static string TrueText()
    {
        return "true";
    }
    public static string ReturnArgument15(string a)
    {
        return a;
    }
    public static string SymbolWinboxPoolName()
    {
        return "_SymbolWinboxPool";
    }
    public static string ReturnArgument16(string a)
    {
        return a;
    }
    public static string ReturnArgument17(string a)
    {
        return a;
    }
    /// <summary>
    /// Ends with "= " so the missing key can be appended: "key not found = " + "abc" gives "key not
    /// found = abc".
    /// </summary>
    public static string KeyNotFoundMessage()
    {
        return "key not found = ";
    }
    public static string PaymentManagerName()
    {
        return "PaymentManager";
    }
    /// <summary>
    /// The leading space lets it follow a name directly, so "Save" + FailedSuffix() gives "Save
    /// failed.".
    /// </summary>
    public static string FailedSuffix()
    {
        return " failed.";
    }
    public static string LessThanText()
    {
        return "<";
    }
    public static string ReturnArgument19(string a)
    {
        return a;
    }
    /// <summary>
    /// Returns the same text as FalseText.
    /// </summary>
    public static string FalseLiteral()
    {
        return "false";
    }
    public static string SetEnvironmentValueName()
    {
        return "setEnvironmentValue";
    }
    /// <summary>
    /// Empty constructor; every other member is static, so an instance carries no data.
    /// </summary>
    public ResourceConfig()
    {
    }
    public static string CountLoginDemoName()
    {
        return "CountLoginDemo";
    }
    public static string PreloadInfoTypeName()
    {
        return "com.yandex.metrica.PreloadInfo";
    }
    public static string ResultText()
    {
        return "result";
    }
    public static string ReturnArgument21(string a)
    {
        return a;
    }
    public static string ResponseConfigNullMessage()
    {
        return "[ResponseConfig] Config is null";
    }
    public static string SpinningText()
    {
        return "Spinning";
    }
    public static string UrlText()
    {
        return "url";
    }
    /// <summary>
    /// Composite format pattern with one slot: string.Format(QuotedFormatText(), "abc") wraps abc
    /// in double quotes, producing the seven characters "abc" including both quotes.
    /// </summary>
    public static string QuotedFormatText()
    {
        return "\"{0}\"";
    }
    public static string ReturnArgument22(string a)
    {
        return a;
    }
    public static string ResourcesFolderPath()
    {
        return "/Resources/Shit/";
    }
    public static string NunitVersionKey()
    {
        return "nunit-version";
    }
    public static string ReturnArgument23(string a)
    {
        return a;
    }
    public static string ReturnArgument25(string a)
    {
        return a;
    }
    public static string BatchRunFileName()
    {
        return "batchrun.txt";
    }
    public static string ExpandedText()
    {
        return "Expanded";
    }
    /// <summary>
    /// Custom date-time pattern using a 24-hour clock, so 2:05:09 PM formats as 14:05:09.
    /// </summary>
    public static string TimeFormat()
    {
        return "HH:mm:ss";
    }
    /// <summary>
    /// Composite format pattern with one slot: string.Format(TimeLabelFormat(), "14:05:09") gives
    /// "Time: 14:05:09".
    /// </summary>
    public static string TimeLabelFormat()
    {
        return "Time: {0}";
    }
    public static string TotalText()
    {
        return "total";
    }
    public static string ReturnArgument27(string a)
    {
        return a;
    }
    public static string MaxDepthMessage()
    {
        return "reached max depth!";
    }
    public static string EmptyText()
    {
        return "empty";
    }
    public static string ReturnArgument28(string a)
    {
        return a;
    }
    public static string ReturnArgument29(string a)
    {
        return a;
    }
    public static string GameInfoNullMessage()
    {
        return "game info is null";
    }
    public static string ReturnArgument30(string a)
    {
        return a;
    }
    public static string AppTag()
    {
        return "app";
    }
    /// <summary>
    /// A single line-feed character, independent of the platform's Environment.NewLine.
    /// </summary>
    public static string NewLineText()
    {
        return "\n";
    }
    public static string ReturnArgument31(string a)
    {
        return a;
    }
    public static string ReturnArgument33(string a)
    {
        return a;
    }
    /// <summary>
    /// Returns the same text as IsNotAText, including both spaces.
    /// </summary>
    public static string IsNotAPhrase()
    {
        return " is not a ";
    }
    /// <summary>
    /// Returns the same text as LessThanText.
    /// </summary>
    public static string OpenAngleBracket()
    {
        return "<";
    }
    public static string GamePrefix()
    {
        return "Game_";
    }
    public static string KeyName()
    {
        return "key";
    }
    /// <summary>
    /// The double quotes are part of the returned string itself, so the result is eleven characters
    /// long.
    /// </summary>
    public static string NegInfinityText()
    {
        return "\"NEGINFINITY\"";
    }
    public static string FieldVersionConfigName()
    {
        return "FIELD_VERSION_CONFIG";
    }
    /// <summary>
    /// Returns the same text as AppTag.
    /// </summary>
    public static string AppLabel()
    {
        return "app";
    }
    public static string TimeText()
    {
        return "time";
    }
    public static string LabelText()
    {
        return "label";
    }
    public static string GamesAtlasPath()
    {
        return "Icons/gamesAtlasV2";
    }
    public static string ReturnArgument35(string a)
    {
        return a;
    }
    public static string RestoringSlotSettingsMessage()
    {
        return "restoring slot settings";
    }
    public static string ReturnArgument36(string a)
    {
        return a;
    }
    /// <summary>
    /// Returns the same text as HidePaysText.
    /// </summary>
    public static string HidePaysToggleLabel()
    {
        return "Hide Pays";
    }
    public static string ReturnArgument37(string a)
    {
        return a;
    }
    public static string MachineNameLabel()
    {
        return "machine-name";
    }
    public static string GetReferName()
    {
        return "GetRefer";
    }
}
