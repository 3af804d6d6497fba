/*
 * Protobuf-net contract for a named tag on a document, holding its values in a list that starts
 * empty, plus the IsReadOnly and IsMultiValue flags carried as sent.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public class DocumentTag
{
    [ProtoBuf.ProtoMember(1)]
    public Guid Id { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public string? Name { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public List<string> Values { get; set; } = [];
    [ProtoBuf.ProtoMember(4)]
    public bool IsReadOnly { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public bool IsMultiValue { get; set; }
}
