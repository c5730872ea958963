using System.Xml;

/// <summary>
/// Class which holds the position and size of the notifcation window.
/// </summary>
sealed class OffsetRange
{
    /// <summary>Default position of record not found condition.</summary>
    private const int RecordNotFound = int.MinValue;

    /// <summary>Vertical position of the notification window.</summary>
    private int y = RecordNotFound;

    /// <summary>Horizontal position of the notification window.</summary>
    private int x = RecordNotFound;

    /// <summary>Width of the notification window.</summary>
    private int width = RecordNotFound;

    /// <summary>Height of the notification window.</summary>
    private int height = RecordNotFound;

    /// <summary>
    /// Gets the vertical position of the notification window.
    /// </summary>
    /// <returns>The vertical position of the notification window.</returns>
    public int GetBookmarkFormY()
    {
        // Each field stays int.MinValue until set or read from XML; that value means "not
        // recorded".
        return this.y;
    }

    /// <summary>
    /// Sets the vertical position of the notification window.
    /// </summary>
    /// <param name="value">The new vertical position of the notification window.</param>
    public void SetBookmarkFormY(int value)
    {
        this.y = value;
    }

    /// <summary>
    /// Gets the horizontal position of the notification window.
    /// </summary>
    /// <returns>The horizontal position of the notification window.</returns>
    public int GetBookmarkFormX()
    {
        return this.x;
    }

    /// <summary>
    /// Sets the horizontal position of the notification window.
    /// </summary>
    /// <param name="value">The new horizontal position of the notification window.</param>
    public void SetBookmarkFormX(int value)
    {
        this.x = value;
    }

    /// <summary>
    /// Gets the width of the notification window.
    /// </summary>
    /// <returns>The width of the notification window.</returns>
    public int GetBookmarkFormWidth()
    {
        return this.width;
    }

    /// <summary>
    /// Sets the width of the notification window.
    /// </summary>
    /// <param name="value">The new width of the notification window.</param>
    public void SetBookmarkFormWidth(int value)
    {
        this.width = value;
    }

    /// <summary>
    /// Gets the height of the notification window.
    /// </summary>
    /// <returns>The height of the notification window.</returns>
    public int GetBookmarkFormHeight()
    {
        return this.height;
    }

    /// <summary>
    /// Sets the height of the notification window.
    /// </summary>
    /// <param name="value">The new height of the notification window.</param>
    public void SetBookmarkFormHeight(int value)
    {
        this.height = value;
    }

    /// <summary>
    /// Copies the position and size.
    /// </summary>
    /// <returns>A copy that changes independently of this one.</returns>
    public OffsetRange Clone()
    {
        return (OffsetRange)this.MemberwiseClone();
    }

    #region Serialization

    /// <summary>
    /// Serializes the metric information to the given 
    /// <see cref="XmlTextWriter"></see> node.
    /// </summary>
    /// <param name="xmlTextWriter"><see cref="XmlTextWriter"></see>
    /// node.
    /// </param>
    /// <param name="tabCount">The indent to use for the given node.</param>
    public void WriteXml(XmlTextWriter xmlTextWriter, string tabCount)
    {
        // If there are valid size and location then serialize them.
        bool bLocationValid = (this.x != RecordNotFound) && (this.y != RecordNotFound);
        // Location and size are tracked separately, so one can be saved without the other.
        bool bSizeValid = (this.width != RecordNotFound) && (this.height != RecordNotFound);

        // When neither pair is complete nothing is written, not even the outer element, and
        // ReadXml then leaves every field at the not-recorded marker.
        if (bLocationValid || bSizeValid)
        {
            // Whitespace is written by hand to indent the nested output; tabCount is the caller's
            // current indent prefix.
            xmlTextWriter.WriteWhitespace(System.Environment.NewLine + tabCount);
            xmlTextWriter.WriteStartElement("NotificationWindowMetricsInfo");
            if (bLocationValid)
            {
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234391) + tabCount);
                xmlTextWriter.WriteStartElement("Location");
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403) + tabCount);
                // x is written as X and y as Y; ReadXml uses the same mapping, so
                // the two must change together.
                xmlTextWriter.WriteElementString("X", this.x.ToString());
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403) + tabCount);
                xmlTextWriter.WriteElementString("Y", this.y.ToString());
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234391) + tabCount);
                xmlTextWriter.WriteEndElement();
            }

            if (bSizeValid)
            {
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234391) + tabCount);
                xmlTextWriter.WriteStartElement("Size");
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403) + tabCount);
                xmlTextWriter.WriteElementString("Width", this.width.ToString());
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234403) + tabCount);
                xmlTextWriter.WriteElementString("Height", this.height.ToString());
                xmlTextWriter.WriteWhitespace(System.Environment.NewLine + ResourceDecoder.GetString(1673234391) + tabCount);
                xmlTextWriter.WriteEndElement();
            }

            xmlTextWriter.WriteWhitespace(System.Environment.NewLine + tabCount);
            xmlTextWriter.WriteEndElement();
        }
    }

    /// <summary>
    /// Deserializes metric information from the given 
    /// <see cref="XmlNode"></see>.
    /// </summary>
    /// <param name="xmlNode">The <see cref="XmlNode"></see>.</param>
    public void ReadXml(XmlNode xmlNode)
    {
        // Unknown child elements are ignored, so extra settings in the node do not break reading.
        foreach (XmlNode node in xmlNode.ChildNodes)
        {
            // "Location" is matched case-sensitively while "Size" and the inner names ignore case.
            if (node.Name.Equals("Location"))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name.Equals("X", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // On a parse failure TryParse sets the field to 0, not to the not-recorded
                        // marker, so a bad value reads back as position 0.
                        int.TryParse(childNode.InnerText, out this.x);
                    }
                    else if (childNode.Name.Equals("Y", System.StringComparison.OrdinalIgnoreCase))
                    {
                        int.TryParse(childNode.InnerText, out this.y);
                    }
                }
            }
            else if (node.Name.Equals("Size", System.StringComparison.OrdinalIgnoreCase))
            {
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name.Equals("Width", System.StringComparison.OrdinalIgnoreCase))
                    {
                        // A missing Width or Height element leaves that field at the not-recorded
                        // marker, and WriteXml then skips the whole size pair.
                        int.TryParse(childNode.InnerText, out this.width);
                    }
                    else if (childNode.Name.Equals("Height", System.StringComparison.OrdinalIgnoreCase))
                    {
                        int.TryParse(childNode.InnerText, out this.height);
                    }
                }
            }
        }
    }

    #endregion
}
