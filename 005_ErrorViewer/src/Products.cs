using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows.Forms;
using System.Collections.Generic;


[XmlType(AnonymousType=true)]
[Serializable()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Products {
    private List<Product> _products = new List<Product>();

    [XmlElement("Product", Form=XmlSchemaForm.Unqualified)]
    public List<Product> Product {
        get { return _products; }
        set { _products = value; }
    }

    public bool Contains(string Product)
    {
        foreach (Product item in _products)
        {
            if (item.Name == Product)
                return true;
        }
        return false;
    }

    public Product GetProduct(string Product)
    {
        foreach (Product item in _products)
        {
            if (item.Name == Product)
                return item;
        }
        return null;
    }

    public void Add(Product Product)
    {
        _products.Add(Product);
    }
}

[XmlType(AnonymousType = true)]
[Serializable()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class Product
{
    private string _name;
    private List<Error> _errors = new List<Error>();

    public Product()
    {

    }

    public Product(string Name)
    {
        _name = Name;
    }

    [XmlArray(Form=XmlSchemaForm.Unqualified)]
    [XmlArrayItemAttribute("Error", typeof(Error), Form=XmlSchemaForm.Unqualified, IsNullable=false)]
    public List<Error> Errors
    {
        get { return _errors; }
        set { _errors = value; }
    }

    [XmlAttribute]
    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public bool Contains(int Code)
    {
        foreach (Error item in _errors)
        {
            if (item.Code == Code)
                return true;
        }
        return false;
    }
}
