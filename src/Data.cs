/// <summary>
/// A JSON-readable record of a question, its answers and integer results.
/// </summary>
[System.Serializable]
public class Data
{
    public string Question;
    public string[] Answers;
    public int[] Results;
}
