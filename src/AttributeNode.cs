using System;

/// <summary>
/// Name and display text are sliced lazily from source.Text and cached; the setters flag the owner
/// node.
/// </summary>
public sealed class AttributeNode : IComparable
{
	private int ordinal;

	internal int index;

	internal string cachedName;

	internal int nameLength;

	internal int nameStart;

	internal HtmlDocument source;

	internal DocNode ownerNode;

	internal int weight;

	/// <summary>
	/// Holds the content
	/// </summary>
	internal string cachedDisplayName;

	internal int displayLength;

	internal int displayStart;

	/// <summary>
	/// Data type of content
	/// </summary>
	private NodeKind2 kind = NodeKind2.bjr;

	/// <summary>
	/// Only parameterized constructor. Creates a new instance.
	/// </summary>
	/// <param name="query"></param>
	internal AttributeNode(HtmlDocument query)
	{
		source = query;
	}

	public int GetOrdinal()
	{
		return ordinal;
	}

	internal void SetOrdinal(int index)
	{
		ordinal = index;
	}

	public int GetIndex()
	{
		return index;
	}

	/// <summary>
	/// Returns the variable name.
	/// Note that the payload may contain mixture of cases.
	/// </summary>
	public string GetNormalizedName()
	{
		// First read slices and caches the original casing, and GetRawName returns that casing.
		// Every call lowercases, so "ID" and "id" compare equal.
		if (cachedName == null)
			cachedName = source.Text.Substring(nameStart, nameLength);

		// Always return in smaller case
		return cachedName.ToLowerInvariant();
	}

	/// <summary>
	/// Sets the variable key
	/// </summary>
	/// <param name="value"></param>
	public void SetName(string value)
	{
		if (value == null)
			throw new ArgumentNullException("name");

		cachedName = value;

		// Edits mark the owner's Modified and NeedsUpdate flags; an attribute with no owner flags nothing.
		if (ownerNode != null)
		{
			ownerNode.Modified = true;
			ownerNode.NeedsUpdate = true;
		}
	}

	public string GetRawName()
	{
		return cachedName;
	}

	public HtmlDocument GetSource()
	{
		return source;
	}

	public DocNode GetOwnerNode()
	{
		return ownerNode;
	}

	public NodeKind2 GetKind()
	{
		return kind;
	}

	public void SetKind(NodeKind2 value)
	{
		kind = value;
	}

	public int GetWeight()
	{
		return weight;
	}

	public string GetDisplayName()
	{
		if (cachedDisplayName == null)
			cachedDisplayName = source.Text.Substring(displayStart, displayLength);

		return cachedDisplayName;
	}

	/// <summary>
	/// Sets the value
	/// </summary>
	/// <param name="value"></param>
	public void SetDisplayName(string value)
	{
		// Unlike SetName, null is accepted and makes the next GetDisplayName slice from source
		// again.
		cachedDisplayName = value;

		if (ownerNode != null)
		{
			ownerNode.Modified = true;
			ownerNode.NeedsUpdate = true;
		}
	}

	/// <summary>
	/// Returns the name for printing as textual data
	/// </summary>
	internal string GetLookupKey()
	{
		return HtmlDocument.bcv(GetNormalizedName());
	}

	/// <summary>
	/// Returns the value for printing textual data
	/// </summary>
	internal string GetDisplayLabel()
	{
		return GetDisplayName();
	}

	/// <summary>
	/// Returns the name for saving the cache
	/// </summary>
	public string GetFullPath()
	{
		// With parent text "p" this gives "p!" plus the key; with no parent, "!" plus the name.
		string name = GetOwnerNode() == null ? "!" : GetOwnerNode().axb() + "!";
		return name + BuildCacheKey();
	}

	public int CompareTo(object value)
	{
		AttributeNode other = value as AttributeNode;
		if (other == null)
			throw new ArgumentException("Argument must not be null, and must be of the same type as the caller");

		// Culture-sensitive compare of the lowercased names; throws for null or for any other
		// type.
		return GetNormalizedName().CompareTo(other.GetNormalizedName());
	}

	/// <summary>
	/// Returns a copy of this instance
	/// </summary>
	/// <returns></returns>
	public AttributeNode Clone()
	{
		// The copy has no parent and a lowercased name; ordinal, index, kind and weight are not
		// copied.
		AttributeNode newvariable = new AttributeNode(source);
		newvariable.SetName(GetNormalizedName());
		newvariable.SetDisplayName(GetDisplayName());

		return newvariable;
	}

	/// <summary>
	/// Removes this variable from it's parent's collection.
	/// </summary>
	/// <returns></returns>
	public void Detach()
	{
		// Requires an owner node, because ownerNode is dereferenced directly.
		ownerNode.GetAttributes().RemoveItem(this);
	}

	private string BuildCacheKey()
	{
		if (GetOwnerNode() == null)
			return GetNormalizedName();

		// 1-based count of siblings with the same name, up to and including this node; for the
		// third "id", position is 3.
		int position = 0;
		foreach (AttributeNode variable in GetOwnerNode().GetAttributes())
		{
			if (variable.GetNormalizedName() == GetNormalizedName())
			{
				position++;

				if (variable == this)
					break;
			}
		}

		// The name "id" at position 2 ends the key with "id_2.platform".
		return ResourceDecoder.GetString(1673249502) + GetNormalizedName() + "_" + position + ".platform";
	}
}
