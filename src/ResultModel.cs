/// <summary>
/// A JSON-readable record holding result names as an array of strings.
/// </summary>
[System.Serializable]
public class ResultModel
{
    public string[] Results;
}
