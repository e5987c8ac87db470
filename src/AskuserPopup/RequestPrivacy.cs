/*
 * Pairs a privacy name with the answer options offered for it, in API string form, both set once
 * in the constructor.
 */
namespace AskuserPopup;

internal class RequestPrivacy
{
    private string name;
    private string[] options;

    public string Name => name;
    public string[] Options => options;

    public RequestPrivacy(string name, string[] options)
    {
        this.name = name;
        this.options = options;
    }
}
