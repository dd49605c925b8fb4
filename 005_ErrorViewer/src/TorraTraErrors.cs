using System;
using System.Xml.Serialization;
using System.Xml.Schema;


/// <summary>
/// The error catalogue: its products, each with its errors.
/// </summary>
[XmlType(AnonymousType = true)]
[XmlRoot(Namespace = "", IsNullable = false)]
[Serializable()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class TorraTraErrors
{
    private Products _products = new Products();

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public Products Products
    {
        get { return _products; }
        set { _products = value; }
    }
}
