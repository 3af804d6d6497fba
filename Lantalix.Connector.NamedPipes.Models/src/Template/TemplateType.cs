/*
 * Kinds of template; Unknown is first, so it is 0, the default value.
 */
namespace Lantalix.Connector.NamedPipes.Models.Template
{
    public enum TemplateType
    {
        Unknown,
        Recognition,
        Workflow,
        Security
    }
}
