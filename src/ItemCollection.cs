/*
 * Keeps a node's attributes in two structures: a list that holds their order and every duplicate,
 * and a dictionary from normalized name to one item for quick lookup. Each add, insert and single
 * removal goes through AddItem, Insert or RemoveAt. These keep the two structures in step, set
 * each added item's ownerNode to the owning DocNode, and raise the owner's Modified and
 * NeedsUpdate flags. Name queries lowercase the argument with ToLowerInvariant and compare it with
 * GetNormalizedName. ResetSilently is the one mutator that leaves the owner's flags alone.
 */
using System;
using System.Collections.Generic;

public sealed class ItemCollection : ICollection<AttributeNode>, IList<AttributeNode> {
  private Dictionary<string, AttributeNode> nameItemDictionary;
  /// <summary>
  /// This list decides order and contents; Count, enumeration and index access all read it.
  /// </summary>
  private List<AttributeNode> itemList;
  /// <summary>
  /// Set once by the constructor; every mutator but ResetSilently dereferences it, and AddByName
  /// and CreateAndAdd use its OwnerDocument to create items.
  /// </summary>
  private DocNode owner;

  /// <summary>
  /// Gets the specified item. Throws on null.
  /// </summary>
  public AttributeNode FindItem(string name) {
    // The dictionary keeps only the most recent item stored under a name, so with duplicate names
    // this returns the last one added or inserted; once that one is removed, the first left.
    if (name == null) throw new ArgumentNullException(ResourceDecoder.GetString(1673249510));

    if (!nameItemDictionary.ContainsKey(name.ToLowerInvariant())) {
      return null;
    }

    return nameItemDictionary[name.ToLowerInvariant()];
  }

  public void AddWithKey(string name, AttributeNode item) {
    this.AddItem(item);
  }

  public int Count { get { return itemList.Count; } }

  public bool IsReadOnly { get { return false; } }

  public AttributeNode this[int index] {
    get { return itemList[index]; }
    // Inserts first and then drops the old item, which has moved up one slot; e.g. [a,b,c] with
    // this[1]=x becomes [a,x,b,c] and then [a,x,c].
    set { Insert(index, value); RemoveAt(index + 1); }
  }

  public void Add(AttributeNode item) {
    this.AddItem(item);
  }

  void ICollection<AttributeNode>.Clear() {
    Reset();
  }

  public bool Contains(AttributeNode item) {
    // Uses the list's Equals-based matching, as do IndexOf and the ICollection Remove; IndexOfItem
    // and RemoveItem compare references instead.
    return itemList.Contains(item);
  }

  public void CopyTo(AttributeNode[] array, int arrayIndex) {
    itemList.CopyTo(array, arrayIndex);
  }

  IEnumerator<AttributeNode> IEnumerable<AttributeNode>.GetEnumerator() {
    return itemList.GetEnumerator();
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return itemList.GetEnumerator();
  }

  public int IndexOf(AttributeNode item) {
    return itemList.IndexOf(item);
  }

  public void Insert(int index, AttributeNode item) {
    if (item == null) throw new ArgumentNullException(ResourceDecoder.GetString(1673249531));

    // Overwrites any entry under this name even when inserting at the front, so the dictionary
    // tracks the latest insertion, not the list position.
    this.nameItemDictionary[item.GetNormalizedName()] = item;

    item.ownerNode = this.owner;

    this.itemList.Insert(index, item);

    this.owner.Modified = true;
    this.owner.NeedsUpdate = true;
  }

  bool ICollection<AttributeNode>.Remove(AttributeNode item) {
    int idx = itemList.IndexOf(item);
    if (idx == -1) {
      return false;
    }

    RemoveAt(idx);
    return true;
  }

  public void RemoveAt(int index) {
    AttributeNode item = itemList[index];
    string name = item.GetNormalizedName();

    this.itemList.RemoveAt(index);
    // The name's entry changes only if it held this item; another item under the name takes it.
    AttributeNode stored;
    if (this.nameItemDictionary.TryGetValue(name, out stored) && object.ReferenceEquals(stored, item)) {
      int other = IndexOfName(name);
      if (other == -1) {
        this.nameItemDictionary.Remove(name);
      } else {
        this.nameItemDictionary[name] = itemList[other];
      }
    }
    this.owner.Modified = true;
    this.owner.NeedsUpdate = true;
  }

  /// <summary>
  /// Internal, so only this assembly creates collections, each bound to one owner node.
  /// </summary>
  internal ItemCollection(DocNode node) {
    this.nameItemDictionary = new Dictionary<string, AttributeNode>();
    this.itemList = new List<AttributeNode>();
    this.owner = node;
  }

  public void AddNewItem(string name, string value) {
    this.CreateAndAdd(name, value);
  }

  public AttributeNode AddItem(AttributeNode item) {
    if (item == null) {
      throw new ArgumentNullException(ResourceDecoder.GetString(1673249520));
    }

    // Same bookkeeping as Insert but appends; returns the item so AddByName and CreateAndAdd can
    // hand it back.
    this.nameItemDictionary[item.GetNormalizedName()] = item;
    item.ownerNode = this.owner;

    this.itemList.Add(item);
    this.owner.Modified = true;
    this.owner.NeedsUpdate = true;
    return item;
  }

  public AttributeNode AddByName(string name) {
    AttributeNode item = owner.OwnerDocument.CreateAttribute(name);
    return AddItem(item);
  }

  public AttributeNode CreateAndAdd(string name, string value) {
    AttributeNode item = owner.OwnerDocument.CreateAttribute(name, value);
    return AddItem(item);
  }

  public bool ContainsName(string name) {
    for (int loop = 0; loop < itemList.Count; loop++) {
      // A linear scan gives the same answer as a dictionary check, since the mutators keep a
      // dictionary entry for exactly the names in the list.
      if (itemList[loop].GetNormalizedName().Equals(name.ToLowerInvariant())) {
        return true;
      }
    }

    return false;
  }

  public AttributeNode InsertFirst(AttributeNode item) {
    Insert(0, item);
    return item;
  }

  /// <summary>
  /// Removes an item.
  /// </summary>
  public void RemoveItem(AttributeNode item) {
    if (item == null) {
      throw new ArgumentNullException(ResourceDecoder.GetString(1673249437));
    }

    int idx = IndexOfItem(item);
    // The ICollection Remove returns false for a missing item, but this method throws, and it
    // matches by reference.
    if(idx == -1) {
      throw new IndexOutOfRangeException();
    }

    RemoveAt(idx);
  }

  public void RemoveByName(string name) {
    if (name == null) { throw new ArgumentNullException(ResourceDecoder.GetString(1673249510)); }
    string temp = name.ToLowerInvariant();
    for (int idx = 0; idx < itemList.Count; idx++) { // don't use foreach in case dimensions change during enumeration
      AttributeNode item = itemList[idx];
      if (item.GetNormalizedName() == temp) {
        RemoveAt(idx);
        // Steps back so the item that slid into this slot is checked too; e.g. [x,x,y] removing x
        // checks index 0 twice and ends as [y].
        idx--;
      }
    }
  }

  /// <summary>
  /// Clears the items.
  /// </summary>
  public void Reset() {
    this.nameItemDictionary.Clear();
    this.itemList.Clear();
    this.owner.Modified = true;
    this.owner.NeedsUpdate = true;
  }

  /// <summary>
  /// Returns the items with the given name.
  /// </summary>
  public IEnumerable<AttributeNode> FilterByName(string name) {
    // Runs lazily: the lowercasing, and any exception for a null name, happen on the first
    // MoveNext, not at the call.
    name = name.ToLowerInvariant();

    for(int loop = 0; loop < itemList.Count; loop++) {
      if (!itemList[loop].GetNormalizedName().Equals(name)) { continue; }

      yield return itemList[loop];
    }
  }

  /// <summary>
  /// Detaches every item.
  /// </summary>
  public void RefreshAll() {
    // Items stay in the list and the dictionary, and the owner's flags are not raised.
    foreach (AttributeNode item in itemList)
      item.Detach();
  }

  /// <summary>
  /// Clears collection without flagging the owner.
  /// </summary>
  internal void ResetSilently() {
    // Unlike Reset, leaves Modified and NeedsUpdate as they were; neither reset clears the removed
    // items' ownerNode.
    this.nameItemDictionary.Clear();
    this.itemList.Clear();
  }

  internal int IndexOfItem(AttributeNode item) {
    if (item == null) { throw new ArgumentNullException(ResourceDecoder.GetString(1673249437)); }

    for (int loop = 0; loop < itemList.Count; loop++) {
      if (object.ReferenceEquals(itemList[loop], item)) {
        return loop;
      }
    }

    return -1;
  }

  internal int IndexOfName(string name) {
    if (name == null) { throw new ArgumentNullException(ResourceDecoder.GetString(1673249510)); }

    string nameLower = name.ToLowerInvariant();
    for (int loop = 0; loop < itemList.Count; loop++) {
      // Returns the first match, which RemoveAt uses to choose the dictionary's new entry for a
      // name.
      if (itemList[loop].GetNormalizedName() == nameLower) {
        return loop;
      }
    }

    return -1;
  }
}
