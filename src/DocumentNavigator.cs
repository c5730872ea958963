/*
 * Wraps an HtmlDocument as an XPathNavigator. Each public constructor passes its stream, reader or
 * path, with any encoding options, to the matching HtmlDocument.Load overload and then calls
 * ResetPosition. The internal constructor skips loading and resets on the empty document created
 * by the field initializer. The navigator tracks a current node and index, exposes the document
 * and current node through getters, and keeps its own name table. TraceNavigation is compiled in
 * only when TRACE is defined, and it inspects the current node by kind when tracing is switched
 * on.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.XPath;

public sealed partial class DocumentNavigator : XPathNavigator
{
    private int currentIndex;
    private DocNode currentNode;
    internal bool traceEnabled;
    /// <summary>
    /// The document handled by this navigator.
    /// </summary>
    private HtmlDocument document = new HtmlDocument();
    private StringNameTable nameTable = new StringNameTable();

    internal DocumentNavigator()
    {
        ResetPosition();
    }
    public DocumentNavigator(Stream stream)
    {
        document.Load(stream);
        ResetPosition();
    }

    public DocumentNavigator(Stream stream, bool detectEncoding)
    {
        document.Load(stream, detectEncoding);
        ResetPosition();
    }

    public DocumentNavigator(Stream stream, Encoding encoding)
    {
        document.Load(stream, encoding);
        ResetPosition();
    }

    public DocumentNavigator(Stream stream, Encoding encoding, bool detectEncoding)
    {
        document.Load(stream, encoding, detectEncoding);
        ResetPosition();
    }

    public DocumentNavigator(Stream stream, Encoding encoding, bool detectEncoding, int bufferSize)
    {
        document.Load(stream, encoding, detectEncoding, bufferSize);
        ResetPosition();
    }

    public DocumentNavigator(TextReader reader)
    {
        document.Load(reader);
        ResetPosition();
    }

    public DocumentNavigator(string path)
    {
        document.Load(path);
        ResetPosition();
    }
    public DocumentNavigator(string path, bool detectEncoding)
    {
        document.Load(path, detectEncoding);
        ResetPosition();
    }

    public DocumentNavigator(string path, Encoding encoding)
    {
        document.Load(path, encoding);
        ResetPosition();
    }

    public DocumentNavigator(string path, Encoding encoding, bool detectEncoding)
    {
        document.Load(path, encoding, detectEncoding);
        ResetPosition();
    }

    public DocumentNavigator(string path, Encoding encoding, bool detectEncoding, int bufferSize)
    {
        document.Load(path, encoding, detectEncoding, bufferSize);
        ResetPosition();
    }

    public HtmlDocument GetDocument()
    {
        return document;
    }

    public DocNode GetCurrentNode()
    {
        return currentNode;
    }


    /// <summary>
    /// Calls to this method are removed when TRACE is undefined. Otherwise it returns at once
    /// unless traceEnabled is set, and also when there is no current node.
    /// </summary>
    [Conditional("TRACE")]
    internal void TraceNavigation(object traceObject)
    {
        if (!traceEnabled)
            return;

        // Frame 1 is this method's caller, so methodName holds the name of the navigation method
        // being traced.
        StackFrame frame = new StackFrame(1 , true);
        string methodName = frame.GetMethod().Name;

        if (currentNode != null)
        {
            currentNode.GetName();
        }

        if (currentNode == null)
            return;

        // Comment and text nodes are read through their own accessors, and the document node stops
        // here. Any other kind falls through to reading the value of a shallow clone.
        switch (currentNode.GetNodeType()) {
            case NodeKind.Comment:
                ((CommentNode) currentNode).GetComment();
                return;
            case NodeKind.Text:
                ((TextNode) currentNode).GetText();
                return;
            case NodeKind.Document:
                return;
        }

        currentNode.CloneNode(false).ReadValue();
    }
}
