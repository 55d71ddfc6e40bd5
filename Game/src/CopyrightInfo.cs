/// <summary>
/// Who made a card's picture, and where it comes from.
/// </summary>
[System.Serializable]
public class CopyrightInfo {
    public string author;
    public string url;

    public CopyrightInfo(string author, string url) {
        this.author = author;
        this.url = url;
    }
}
