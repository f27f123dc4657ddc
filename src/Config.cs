public class Config
{
    public int configVersion;
    public int countValidations;
    public string redirect;
    public string validationUrl;
    public string installSource;
    public string successUrl;
    /// <summary>
    /// A config with this set never counts as loaded in NetworkManagerBase.
    /// </summary>
    public bool isDemo;
    public bool isValidation;
    public bool sourceModule;
}
