/*
 * Request and response for fetching index definitions, optionally filtered by TemplateId, plus the
 * contracts that describe each index. LantalixIndexInfo carries display, edit, validation,
 * uniqueness and autocomplete settings, and may list per-value entries as
 * LantalixMultiIndexValueInfo. Several members pair a non-zero initializer with a matching
 * DefaultValue so that protobuf-net's omission of default values round-trips the value unchanged.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Template;

[ProtoBuf.ProtoContract]
public class GetIndexesRequest
{
    /// <summary>
    /// TemplateId is nullable: null sends no field 1 at all, which differs from sending Guid.Empty.
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    public Guid? TemplateId { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class GetIndexesResponse
{
    [ProtoBuf.ProtoMember(1)]
    public List<LantalixIndexInfo> Indexes { get; set; } = [];
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class LantalixIndexInfo
{
    /// <summary>
    /// Field numbers jump from 1 to 100, and 107 is not assigned. A new member needs a number not
    /// already listed here, because reusing one would make peers read a value into the wrong
    /// member.
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    public Guid Id { get; set; } = Guid.Empty;
    [ProtoBuf.ProtoMember(100)]
    public string? AddToAutoCompleteIndex { get; set; }
    [ProtoBuf.ProtoMember(101)]
    public bool CanAutoComplete { get; set; }
    [ProtoBuf.ProtoMember(102)]
    public bool CanAutoCompleteOnlyTemplateIndexes { get; set; }
    [ProtoBuf.ProtoMember(103)]
    public bool CanNotEdit { get; set; }
    [ProtoBuf.ProtoMember(104)]
    public bool CanOnlyAutocompleteEmptyIndexes { get; set; }
    [ProtoBuf.ProtoMember(105)]
    public string? Data { get; set; }
    /// <summary>
    /// FileID starts at -1 and declares -1 as its default, so -1 is left off the wire and restored
    /// by the initializer, while 0 is written. Without the attribute, 0 would be the implied
    /// default and be omitted, and it would arrive as -1.
    /// </summary>
    [ProtoBuf.ProtoMember(106)]
    [System.ComponentModel.DefaultValue(-1L)]
    public long FileID { get; set; } = -1;
    [ProtoBuf.ProtoMember(108)]
    [System.ComponentModel.DefaultValue(true)]
    public bool IsCorrectFormat { get; set; } = true;
    [ProtoBuf.ProtoMember(109)]
    [System.ComponentModel.DefaultValue(true)]
    public bool IsEnabled { get; set; } = true;
    [ProtoBuf.ProtoMember(110)]
    public bool IsFlowTemplate { get; set; }
    [ProtoBuf.ProtoMember(111)]
    public bool IsHidden { get; set; }
    [ProtoBuf.ProtoMember(112)]
    public bool IsHighlighted { get; set; }
    [ProtoBuf.ProtoMember(113)]
    public bool IsMandatory { get; set; }
    [ProtoBuf.ProtoMember(114)]
    public bool IsPredefined { get; set; }
    [ProtoBuf.ProtoMember(115)]
    public bool IsRenameFile { get; set; }
    [ProtoBuf.ProtoMember(116)]
    public bool IsSecurityTemplate { get; set; }
    [ProtoBuf.ProtoMember(117)]
    public bool IsValid { get; set; }
    [ProtoBuf.ProtoMember(118)]
    public string? Name { get; set; }
    [ProtoBuf.ProtoMember(119)]
    public short Sequence { get; set; }
    [ProtoBuf.ProtoMember(120)]
    public bool ShowExistingIndexValues { get; set; }
    [ProtoBuf.ProtoMember(121)]
    public string ValidationFormat { get; set; } = string.Empty;
    [ProtoBuf.ProtoMember(122)]
    public string ValidationFormatDescription { get; set; } = string.Empty;
    /// <summary>
    /// Unlike every other list in these contracts, MultiIndexValueList has no initializer, so it
    /// stays null when no entries are sent.
    /// </summary>
    [ProtoBuf.ProtoMember(123)]
    public List<LantalixMultiIndexValueInfo>? MultiIndexValueList { get; set; }
    [ProtoBuf.ProtoMember(124)]
    public bool IsMultiIndex { get; set; }
    [ProtoBuf.ProtoMember(125)]
    [System.ComponentModel.DefaultValue(true)]
    public bool ShowInOffice { get; set; } = true;
    /// <summary>
    /// The index type travels as a .NET type name string. "System.String" is both the initializer
    /// and the declared default, so that value is not written and the initializer supplies it on
    /// receipt.
    /// </summary>
    [ProtoBuf.ProtoMember(126)]
    [System.ComponentModel.DefaultValue("System.String")]
    public string IndexTypeString { get; set; } = "System.String";
    [ProtoBuf.ProtoMember(127)]
    public string? IndexTypeFormat { get; set; }
    [ProtoBuf.ProtoMember(128)]
    public bool HasFixedIndexes { get; set; }
    [ProtoBuf.ProtoMember(129)]
    public bool IsInformative { get; set; }
    [ProtoBuf.ProtoMember(130)]
    public bool UniqueOnTemplate { get; set; }
    [ProtoBuf.ProtoMember(131)]
    public bool UniqueOnTemplateGroup { get; set; }
    [ProtoBuf.ProtoMember(132)]
    public bool UniqueOnAll { get; set; }
    [ProtoBuf.ProtoMember(133)]
    public bool IsUniqueCalculated { get; set; }
    [ProtoBuf.ProtoMember(134)]
    [System.ComponentModel.DefaultValue(true)]
    public bool IsValidationFormatCaseSensitive { get; set; } = true;
}

/// <summary>
/// One value of a multi-value index, with its format and its own mandatory, predefined, edit,
/// enabled and visibility flags. IsCorrectFormat and IsEnabled start true with matching
/// DefaultValue attributes.
/// </summary>
[ProtoBuf.ProtoContract]
public class LantalixMultiIndexValueInfo
{
    [ProtoBuf.ProtoMember(1)]
    public string Value { get; set; } = string.Empty;
    [ProtoBuf.ProtoMember(2)]
    public string Format { get; set; } = string.Empty;
    [ProtoBuf.ProtoMember(3)]
    [System.ComponentModel.DefaultValue(true)]
    public bool IsCorrectFormat { get; set; } = true;
    [ProtoBuf.ProtoMember(4)]
    public bool IsMandatory { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public bool IsPredefined { get; set; }
    [ProtoBuf.ProtoMember(6)]
    public bool CanNotEdit { get; set; }
    [ProtoBuf.ProtoMember(7)]
    [System.ComponentModel.DefaultValue(true)]
    public bool IsEnabled { get; set; } = true;
    [ProtoBuf.ProtoMember(8)]
    public bool ShowExistingIndexValues { get; set; }
    [ProtoBuf.ProtoMember(9)]
    public string? IndexName { get; set; }
}
