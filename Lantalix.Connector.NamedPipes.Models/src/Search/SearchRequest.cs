/*
 * Protobuf-net contract for a document search. It holds optional filter arrays for template
 * groups, templates, workflows and extensions, a nullable date range and DateType, four switches
 * that choose which document fields the query text is matched against, paging settings, the user
 * id, and a count-only option.
 */
using System;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public class SearchRequest
{
    [ProtoBuf.ProtoMember(1)]
    public Guid[]? TemplateGroup { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public Guid[]? Template { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public Guid[]? Workflow { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public string[]? Extension { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public DateTime? StartDate { get; set; }
    [ProtoBuf.ProtoMember(6)]
    public DateTime? EndDate { get; set; }
    /// <summary>
    /// Each switch pairs DefaultValue(true) with a true initializer. Protobuf-net omits a value
    /// equal to the declared default. Without the attribute, false would be the implied default, so
    /// a false value would not be written and the receiver would keep its initializer value, true.
    /// </summary>
    [ProtoBuf.ProtoMember(7)]
    [System.ComponentModel.DefaultValue(true)]
    public bool SearchOnTags { get; set; } = true;
    [ProtoBuf.ProtoMember(8)]
    [System.ComponentModel.DefaultValue(true)]
    public bool SearchOnDocumentName { get; set; } = true;
    [ProtoBuf.ProtoMember(9)]
    [System.ComponentModel.DefaultValue(true)]
    public bool SearchOnDocumentPath { get; set; } = true;
    [ProtoBuf.ProtoMember(10)]
    [System.ComponentModel.DefaultValue(true)]
    public bool SearchOnDocumentContent { get; set; } = true;
    [ProtoBuf.ProtoMember(11)]
    public string? Query { get; set; } = string.Empty;
    /// <summary>
    /// Page defaults to 1 and PageSize to 25. As with the switches, each attribute matches its
    /// initializer, so omitted values read back as 1 and 25, and a sent 0 is written and kept.
    /// </summary>
    [ProtoBuf.ProtoMember(12)]
    [System.ComponentModel.DefaultValue(1)]
    public int Page { get; set; } = 1;
    [ProtoBuf.ProtoMember(13)]
    [System.ComponentModel.DefaultValue(25)]
    public int PageSize { get; set; } = 25;
    [ProtoBuf.ProtoMember(14)]
    public Guid UserId { get; set; }
    [ProtoBuf.ProtoMember(15)]
    public bool DocumentCountOnly { get; set; }
    [ProtoBuf.ProtoMember(16)]
    public int? DateType { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}
