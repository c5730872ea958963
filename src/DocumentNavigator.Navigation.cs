#define TRACE

using System;
using System.Xml;
using System.Xml.XPath;

/// <summary>
/// A navigator object for navigating the XmlTree.
/// </summary>
public sealed partial class DocumentNavigator : XPathNavigator {
/// <summary>
/// Creates a new instance of Navigator.
/// </summary>
/// <param name="doc">The document used by this navigator.</param>
/// <param name="node">The initial node of the navigator.</param>
  internal DocumentNavigator(HtmlDocument doc, DocNode node) {
    if (node == null) {
      throw new ArgumentNullException(ResourceDecoder.GetString(1673253640));
    }

    // The starting node must belong to the same document, otherwise MoveToRoot and MoveToId would
    // jump into a different tree than the one being walked.
    if (node.OwnerDocument != doc) {
      throw new ArgumentException(HtmlDocument.bct);
    }
    
    this.TraceNavigation(null);
    
    this.document = doc;

    // ResetPosition sets currentIndex to -1 and places the navigator on the document root; the
    // given node then overrides the root, so the order of these two steps matters.
    this.ResetPosition();
    
    this.currentNode = node;

  }
  
  /// <summary>
  /// The clone method will create a new instance of Navigator with the same
  /// properties as this object.
  /// </summary>
  /// <param name="nav">The navigator to copy.</param>
  private DocumentNavigator(DocumentNavigator nav) {
    if (nav == null) {
      throw new System.ArgumentNullException(ResourceDecoder.GetString(1673253654));
    }

    this.TraceNavigation(null);
    
    this.document = nav.document;
    this.currentNode = nav.currentNode;
    this.currentIndex = nav.currentIndex;
	// The name table is shared rather than copied so names atomized through a clone compare by
	// reference with names from the original navigator.
	this.nameTable = nav.nameTable;
  }

  public override string BaseURI {
    get {
      this.TraceNavigation(ResourceDecoder.GetString(1673249673));
      // Names are returned through the name table so XPath can compare them by reference; the
      // empty string is atomized the same way.
      return this.nameTable.GetOrAdd(string.Empty);
    }
  }
  
  // HasAttributes - Return true if the current node has attributes attached.
  public override bool HasAttributes {
    get {
      this.TraceNavigation(ResourceDecoder.GetString(1673249673) + (this.currentNode.GetAttributes().Count > 0));
      return (this.currentNode.GetAttributes().Count > 0);
    }
  }

  // HasChildren - Returns true if the current node has children.
  public override bool HasChildren {
    get {
      this.TraceNavigation(ResourceDecoder.GetString(1673249673) + (this.currentNode.GetChildNodes().Count > 0));
      return (this.currentNode.GetChildNodes().Count > 0);
    }
  }

  // IsEmptyElement - Returns true if the current node has no children.
  public override bool IsEmptyElement {
    get {
      this.TraceNavigation(ResourceDecoder.GetString(1673249673) + (!this.HasChildren));
      // An element counts as empty whenever it has no child nodes, regardless of its attributes.
      return (!this.HasChildren);
    }
  }
  
  // LocalName - Returns the local name of the node.
  public override string LocalName {
    get {
      // currentIndex is the attribute cursor: -1 means the navigator sits on the node itself, any
      // other value is a position in that node's attribute list, so the same currentNode serves
      // both element and attribute positions.
      if (this.currentIndex != -1) {
        this.TraceNavigation(ResourceDecoder.GetString(1673253676) + this.currentNode.GetAttributes()[this.currentIndex].GetNormalizedName());
        return this.nameTable.GetOrAdd(this.currentNode.GetAttributes()[this.currentIndex].GetNormalizedName());
      } else  {
        this.TraceNavigation(ResourceDecoder.GetString(1673253665) + this.currentNode.GetName());
        return this.nameTable.GetOrAdd(this.currentNode.GetName());
      }
    }
  }

  //
  // Summary:
  //     When overridden in a derived class, gets the qualified name of the current
  //     node.
  //
  // Returns:
  //     The qualified name of the current node. For example, the Name of <abc:book/>
  //     is abc:book.
  public override string Name {
    get {
      this.TraceNavigation(ResourceDecoder.GetString(1673249673) + this.currentNode.GetName());

      // Name and LocalName agree, for elements and attributes alike, because the document has no
      // namespaces and no prefixes.
      return this.LocalName;
    }
  }

  /// <summary>
  /// Gets the namespace URI of the current node.
  /// </summary>
  public override string NamespaceURI {
    get {
      this.TraceNavigation(ResourceDecoder.GetString(1673249673));
      return this.nameTable.GetOrAdd(string.Empty);
    }
  }

  /// <summary>
  /// Gets the XmlNameTable of the XmlNavigator.
  /// </summary>
  public override XmlNameTable NameTable {
    get {
      this.TraceNavigation(null);
      return this.nameTable;
    }
  }


  /// Returns the nodetype of the current node.
  /// We currently ignore Entity, whitespace, EntityReference, DocumentType,
  /// ProcessingInstruction, SigificantWhiteSpace, Notation, EndElement,
  /// EndEntity, CData and Declaration.
  public override XPathNodeType NodeType {
    get {
      switch (this.currentNode.GetNodeType()) {
        case NodeKind.Comment:
          this.TraceNavigation(ResourceDecoder.GetString(1673249673) + XPathNodeType.Comment);
          return XPathNodeType.Comment;
        case NodeKind.Document:
          this.TraceNavigation(ResourceDecoder.GetString(1673249673) + XPathNodeType.Root);
          return XPathNodeType.Root;
        case NodeKind.Text:
          this.TraceNavigation(ResourceDecoder.GetString(1673249673) + XPathNodeType.Text);
          return XPathNodeType.Text;
        case NodeKind.Element:
		  // An element node with a selected attribute index reports itself as an attribute; XPath
		  // relies on this to tell attribute steps from element steps without a separate attribute
		  // node object.
		  if (this.currentIndex != -1) {
            this.TraceNavigation(ResourceDecoder.GetString(1673249673) + XPathNodeType.Attribute);
            return XPathNodeType.Attribute;
          } else {
            this.TraceNavigation(ResourceDecoder.GetString(1673249673) + XPathNodeType.Element);
            return XPathNodeType.Element;
          }
        default:
          // Node kinds outside comment, document, text and element are not mapped to an XPath node
          // type and raise an exception, both here and in Value.
          throw new NotImplementedException(ResourceDecoder.GetString(1673253685) + this.currentNode.GetNodeType());
      }
    }
  }

  /// <summary>
  /// Returns the prefix of the current node.
  /// </summary>
  public override string Prefix {
    get {
      this.TraceNavigation(null);

      // We don't have namespaces in this document, therefore Prefix is always empty.
      return this.nameTable.GetOrAdd(string.Empty);
    }
  }
  
  // Value - Returns the value of the current node.
  public override string Value {
    get {
      this.TraceNavigation(ResourceDecoder.GetString(1673256166) + this.currentNode.GetNodeType());
      switch (this.currentNode.GetNodeType()) {
        case NodeKind.Comment:
          this.TraceNavigation(ResourceDecoder.GetString(1673249673) + ((CommentNode)this.currentNode).GetComment());
          return ((CommentNode)this.currentNode).GetComment();
        case NodeKind.Document:
          this.TraceNavigation(ResourceDecoder.GetString(1673249673) + string.Empty);
          return string.Empty;
        case NodeKind.Text:
          this.TraceNavigation(ResourceDecoder.GetString(1673249673) + ((TextNode)this.currentNode).GetText());
          return ((TextNode)this.currentNode).GetText();
        case NodeKind.Element:
          if (this.currentIndex != -1) {
            this.TraceNavigation(ResourceDecoder.GetString(1673249673) + this.currentNode.GetAttributes()[this.currentIndex].GetDisplayName());
            return this.currentNode.GetAttributes()[this.currentIndex].GetDisplayName();
          } else {
            // An element without a selected attribute returns ReadValue() directly, skipping the trace
            // written by the other branches.
            return this.currentNode.ReadValue();
          }
        default:
          throw new NotImplementedException(ResourceDecoder.GetString(1673253685) + this.currentNode.GetNodeType());
      }
    }
  }

  /// <summary>
  /// Gets the xml:lang scope for the current node.
  /// </summary>
  public override string XmlLang {
    get {
      this.TraceNavigation(null);
      return this.nameTable.GetOrAdd(string.Empty);
    }
  }

  //
  // Summary:
  //     Creates a new System.Xml.XPath.XPathNavigator positioned at the same node
  //     as this System.Xml.XPath.XPathNavigator.
  //
  // Returns:
  //     A new System.Xml.XPath.XPathNavigator positioned at the same node as this
  //     System.Xml.XPath.XPathNavigator.
  public override XPathNavigator Clone() {
    this.TraceNavigation(null);
    return new DocumentNavigator(this);
  }

  //
  // Summary:
  //     Gets the value of the attribute identified by the local name and
  //     namespace URI.
  //
  // Parameters:
  //   localName:
  //     The local name of the attribute.
  //
  //   namespaceURI:
  //     The namespace URI of the attribute.
  //
  // Returns:
  //     The value of the attribute, or null if no such attribute exists.
  public override string GetAttribute(string localName, string namespaceURI) {
    this.TraceNavigation(ResourceDecoder.GetString(1673256188) + localName + ResourceDecoder.GetString(1673256075) + namespaceURI);
    
    // The namespace URI is ignored; only the local name is used to find the attribute, and a
    // missing attribute yields null.
    AttributeNode attribute = this.currentNode.GetAttributes().FindItem(localName);
    
    if (attribute == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256085));
      return null;
    }
    
    this.TraceNavigation(ResourceDecoder.GetString(1673249673) + attribute.GetDisplayName());
    return attribute.GetDisplayName();
  }

  //
  // Summary:
  //     When overridden in a derived class, gets the value of the namespace node
  //     corresponding to the specified local name.
  //
  // Parameters:
  //   name:
  //     The local name of the defined namespace, or System.String.Empty to get the
  //     default namespace.
  //
  // Returns:
  //     The value of the namespace node, or System.String.Empty if the namespace
  //     node does not exist.
  public override string GetNamespace(string name)
     {
    this.TraceNavigation(ResourceDecoder.GetString(1673256105) + name);
    // No namespace nodes exist in this tree, so every prefix maps to the empty string.
    return string.Empty;
  }


  //
  // Summary:
  //     Determines whether two System.Xml.XPath.XPathNavigator objects have identical
  //     positions.
  //
  // Parameters:
  //   other:
  //     A System.Xml.XPath.XPathNavigator positioned at the node you want to compare
  //     with the current node.
  //
  // Returns:
  //     True if the XPathNavigator objects are positioned at same node; otherwise,
  //     False if XPathNavigator objects are at different positions or the XPathNavigator
  //     position cannot be compared to this one.
  public override bool IsSamePosition(XPathNavigator other) {
    DocumentNavigator navigator = other as DocumentNavigator;

    if (navigator == null) {
    this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
        
    this.TraceNavigation(ResourceDecoder.GetString(1673249673) + (navigator.currentNode == this.currentNode && navigator.currentIndex == this.currentIndex));
    // The node and currentIndex are compared, so an element and one of its attributes, or two of
    // its attributes, are different positions.
    return (navigator.currentNode == this.currentNode && navigator.currentIndex == this.currentIndex);
  }

  //
  // Summary:
  //     Moves the System.Xml.XPath.XPathNavigator to the same position as the specified
  //     System.Xml.XPath.XPathNavigator.
  //
  // Parameters:
  //   other:
  //     The System.Xml.XPath.XPathNavigator positioned at the node you want to move
  //     to.
  //
  // Returns:
  //     True if the navigator successfully moved; otherwise, false, and the position
  //     of the navigator does not change.
  public override bool MoveTo(XPathNavigator other) {

    DocumentNavigator navigator = other as DocumentNavigator;
    if (navigator == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256112));
      return false;
    }

    this.TraceNavigation(ResourceDecoder.GetString(1673256033) + navigator.GetHashCode () + ResourceDecoder.GetString(1673255951) + navigator.currentNode.GetName() + ResourceDecoder.GetString(1673255940) + navigator.currentIndex);
    
    // Is it the same Document?
    if (navigator.document == this.document) {
      // The attribute index is copied along with the node so the navigator lands on the same
      // attribute, not just the same element.
      this.currentNode = navigator.currentNode;
      this.currentIndex = navigator.currentIndex;

      this.TraceNavigation(ResourceDecoder.GetString(1673255961));
      return true;
    } else {
      this.TraceNavigation(ResourceDecoder.GetString(1673255981));
      return false;
    }
  }

  //
  // Summary:
  //     Moves to the attribute with the matching local name and namespace URI.
  //
  // Parameters:
  //   localName:
  //     The local name of the attribute.
  //
  //   namespaceURI:
  //     The namespace URI of the attribute.
  //
  // Returns:
  //     true if the attribute is found; otherwise, false. If false, the position of
  //     the navigator does not change.
  public override bool MoveToAttribute(string localName, string namespaceURI) {
    this.TraceNavigation(ResourceDecoder.GetString(1673256188) + localName + ResourceDecoder.GetString(1673256075) + namespaceURI);
    
    int index = this.currentNode.GetAttributes().IndexOfName(localName);
    if (index== -1) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    // The node stays the same; only the attribute index changes, so MoveToParent later returns to
    // the owning element.
    this.currentIndex = index;
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }


  //
  // Summary:
  //     Moves to the first sibling of the current node.
  //
  // Returns:
  //     True if the navigator successfully moved to the first sibling;
  //     otherwise, false.
  public override bool MoveToFirst() {
    if (this.currentIndex != -1 || this.currentNode.GetParentNode() == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
      
    if (this.currentNode.GetParentNode().GetFirstChild() == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    // The first sibling is reached through the parent, so a node without a parent, such as the
    // document node, has no first sibling.
    this.currentNode = this.currentNode.GetParentNode().GetFirstChild();
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }

  //
  // Summary:
  //     When overridden in a derived class, moves to the first attribute.
  //
  // Returns:
  //     True if the navigator is successful moving to the first attribute; otherwise,
  //     false. If false, the position of the navigator does not change.
  public override bool MoveToFirstAttribute() {
    if (!this.HasAttributes) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    // Attribute index 0 is valid here because HasAttributes has just confirmed the list is not
    // empty.
    this.currentIndex = 0;
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }

  //
  // Summary:
  //     When overridden in a derived class, moves to the first child of the current
  //     node.
  //
  // Returns:
  //     true if there is a first child node; otherwise, false if there is no child
  //     node or if the XPathNavigator is not positioned on a node that can have child
  //     nodes.
  public override bool MoveToFirstChild() {
    if (this.currentIndex != -1 || !this.currentNode.HasChildNodes()) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    // Index 0 is safe here only because the check above succeeded; GetChildNodes() is the same child list
    // used by HasChildren. An attribute has no children, so the index is already -1.
    this.currentNode = this.currentNode.GetChildNodes()[0];
    
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }

  /// <summary>
  /// Moves to the first namespace of scope.
  /// </summary>
  /// <param name="scope">The xml namespace scope.</param>
  /// <returns>Always false (no namespaces in this document).</returns>
  public override bool MoveToFirstNamespace(XPathNamespaceScope scope) {
    this.TraceNavigation(null);
    // Namespace axes are always empty, which lets XPath namespace steps match nothing instead of
    // failing.
    return false;
  }

  /// <summary>
  /// Moves the pointer to the node that has an ID of the specified value.
  /// </summary>
  /// <param name="id">The ID to move to.</param>
  /// <returns>True if the id exists; otherwise, false. The position does not
  /// change if no id is found.</returns>
  public override bool MoveToId(string id) {
    this.TraceNavigation(ResourceDecoder.GetString(1673255994) + id);
    // A lookup that finds nothing returns false and leaves both node and attribute index
    // unchanged.
    DocNode node = this.document.GetElementById(id);
  
    if (node == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    this.currentNode = node;
    this.currentIndex = -1;
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  } 
	
  /// <summary>
  /// Move to the specified namespace.
  /// </summary>
  /// <param name="name">The namespace to move to.</param>
  /// <returns>Always false. The position does not change.</returns>
  public override bool MoveToNamespace(string name) {
    this.TraceNavigation(ResourceDecoder.GetString(1673256105) + name);
    return false;
  }
	
  //
  // Summary:
  //     When overridden in a derived class, moves to the next sibling of the current
  //     node.
  //
  // Returns:
  //     true if the navigator is successful moving to the next sibling node; otherwise,
  //     false if there are no more siblings or if the XPathNavigator is not positioned
  //     on a node.
  public override bool MoveToNext() {

    if (this.currentIndex != -1 || this.currentNode.GetNextSibling() == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    this.TraceNavigation(ResourceDecoder.GetString(1673255984) + this.currentNode.GetAttributes(false).awz());
    this.TraceNavigation(ResourceDecoder.GetString(1673256390) + this.currentNode.GetNextSibling().GetAttributes(false).awz());

    // The two trace calls above read attributes of the current and next node only for logging;
    // they do not change the position.
    this.currentNode = this.currentNode.GetNextSibling();
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }
  
  //
  // Summary:
  //     When overridden in a derived class, moves to the next attribute.
  //
  // Returns:
  //     true if the navigator is successful moving to the next attribute; otherwise,
  //     false if there are no more attributes.
  public override bool MoveToNextAttribute() {
    this.TraceNavigation(null);
    // With currentIndex at -1 and at least one attribute, this check passes and the index becomes
    // 0, so calling this on an element behaves like moving to the first attribute; with zero
    // attributes Count - 1 is -1 and the move fails.
    if(this.currentIndex >= (this.currentNode.GetAttributes().Count - 1)) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    this.currentIndex += 1;
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }
  
  /// <summary>
  /// Move to the next namespace with a specific scope.
  /// </summary>
  /// <param name="scope">The XmlNamespace scope.</param>
  /// <returns>Always false. The position does not change.</returns>
  public override bool MoveToNextNamespace(XPathNamespaceScope scope) {
    this.TraceNavigation(null);
    return false;
  }
  
  //
  // Summary:
  //     When overridden in a derived class, moves to the parent of the current node.
  //
  // Returns:
  //     true if there is a parent node; otherwise, false if there is no parent node
  //     or if the XPathNavigator is not positioned on a node that can have a parent.
  public override bool MoveToParent() {
    // The parent of an attribute is its element: only the attribute index is cleared.
    if (this.currentIndex != -1) {
      this.currentIndex = -1;
      this.TraceNavigation(ResourceDecoder.GetString(1673255961));
      return true;
    }

    // If document node, return false
    if (this.currentNode.GetParentNode() == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    this.currentNode = this.currentNode.GetParentNode();
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }
    
  //
  // Summary:
  //     When overridden in a derived class, moves to the previous sibling of the
  //     current node.
  //
  // Returns:
  //     True if the navigator is successful moving to the previous sibling node;
  //     otherwise, false if there is no previous sibling node or if the XPathNavigator
  //     is not positioned on a node.
  public override bool MoveToPrevious() {
    // Check if this is an attribute or the first node
    if (this.currentIndex != -1 || this.currentNode.GetPreviousSibling() == null) {
      this.TraceNavigation(ResourceDecoder.GetString(1673256125));
      return false;
    }
    
    // The navigator only moves when a previous sibling exists; otherwise the position is kept.
    this.currentNode = this.currentNode.GetPreviousSibling();
    
    this.TraceNavigation(ResourceDecoder.GetString(1673255961));
    return true;
  }
    
  /// <summary>
  /// Moves to the root node to which the current node belongs.
  /// </summary>
  public override void MoveToRoot() {
    // Document node is always the first node.
    this.currentNode = this.document.GetDocumentNode();
    this.currentIndex = -1;
    this.TraceNavigation(null);
  }

   /// <summary>
  /// Initialize the XmlNavigator.
  /// </summary>
  private void ResetPosition() {
    this.TraceNavigation(null);

    // Document node is always the first node.
    this.currentNode = this.document.GetDocumentNode();
    
    // No attributes selected at first
    this.currentIndex = -1;
  }	
}
