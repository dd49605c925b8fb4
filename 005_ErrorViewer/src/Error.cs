/*
 * Holds one error entry as three read-write properties, each backed by a private field, which
 * XmlSerializer writes and reads as child elements without a namespace prefix.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;


/// <summary>
/// One entry of a product: the error code, its symbolic name and its description.
/// </summary>
[XmlType(AnonymousType = true)]
[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Error
{
    /// <summary>
    /// An element missing from the XML leaves its field unset: Code stays 0 and the strings stay
    /// null, and a null string is left out when the entry is written.
    /// </summary>
    private int _code;
    private string _symbolicName;
    private string _description;

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public int Code
    {
        get { return _code; }
        set { _code = value; }
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public string SymbolicName
    {
        get { return _symbolicName; }
        set { _symbolicName = value; }
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public string Description
    {
        get { return _description; }
        set { _description = value; }
    }
}
