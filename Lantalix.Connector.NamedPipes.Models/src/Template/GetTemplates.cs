/*
 * Request and response for listing templates, optionally filtered by template group and
 * TemplateType, together with the group and template info contracts that this listing and the
 * template-group listing return. LantalixTemplateInfo links a template to its group both by
 * GroupId and by the Group name string.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Template;

[ProtoBuf.ProtoContract]
public class GetTemplatesRequest
{
    [ProtoBuf.ProtoMember(1)]
    public Guid? TemplateGroupId { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public TemplateType? Type { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class GetTemplatesResponse
{
    [ProtoBuf.ProtoMember(1)]
    public List<LantalixTemplateInfo> Templates { get; set; } = [];
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class LantalixTemplateGroupInfo
{
    [ProtoBuf.ProtoMember(1)]
    public Guid Id { get; set; } = Guid.Empty;
    [ProtoBuf.ProtoMember(2)]
    public string? Name { get; set; }
}

[ProtoBuf.ProtoContract]
public class LantalixTemplateInfo
{
    [ProtoBuf.ProtoMember(1)]
    public Guid Id { get; set; } = Guid.Empty;
    [ProtoBuf.ProtoMember(2)]
    public Guid GroupId { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public string? Name { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public string? Description { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public string? Group { get; set; }
    /// <summary>
    /// Version starts at 1 and IsActive at true, each with a matching DefaultValue, so protobuf-net
    /// omits only those values and a sent 0 or false is written and kept.
    /// </summary>
    [ProtoBuf.ProtoMember(6)]
    [System.ComponentModel.DefaultValue(1)]
    public int Version { get; set; } = 1;
    [ProtoBuf.ProtoMember(7)]
    public TemplateType Type { get; set; }
    [ProtoBuf.ProtoMember(8)]
    [System.ComponentModel.DefaultValue(true)]
    public bool IsActive { get; set; } = true;
}
