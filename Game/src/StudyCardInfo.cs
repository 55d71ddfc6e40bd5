/// <summary>
/// One card: its resource name, and its name in the current language from the "Cards" sheet.
/// </summary>
[System.Serializable]
public class StudyCardInfo {
    public string resName;
    public CopyrightInfo imageCopyright;

    private string defaultName;

    public StudyCardInfo(string name, string resName) {
        this.defaultName = name;
        this.resName = resName;
    }

    /// <summary>
    /// The constructor's name where the sheet lacks the card.
    /// </summary>
    public string name {
        get { return IsCardAvailableForCurrentLanguage ? Language.Get(resName, "Cards") : defaultName; }
    }

    public bool IsCardAvailableForCurrentLanguage {
        get { return Language.HasKey(resName, "Cards"); }
    }
}
