/*
 * Protobuf-net contract naming a template by Id and Name, used for three template roles.
 */
using System;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public sealed class TemplateInfo
{
    [ProtoBuf.ProtoMember(1)]
    public Guid Id { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public string? Name { get; set; }

}
