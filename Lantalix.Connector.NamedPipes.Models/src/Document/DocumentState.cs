/*
 * Outcomes of a document lookup; Unknown is first, so it is 0, the default of an unset value.
 */
namespace Lantalix.Connector.NamedPipes.Models.Document
{
    public enum DocumentState
    {
        Unknown,
        Found,
        NotFound
    }
}
