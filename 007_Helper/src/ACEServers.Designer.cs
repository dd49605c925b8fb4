using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class veltalinACEServers {
    
    private System.Collections.Generic.List<ACEServer> itemsField = new System.Collections.Generic.List<ACEServer>();

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Server", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public System.Collections.Generic.List<ACEServer> Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }

    public ACEServer GetServer(string friendlyname)
    {
        foreach(ACEServer srv in this.Items)
        {
            if(srv.FriendlyName == friendlyname)
                return srv;
        }

        return null;
       }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class ACEServer {
    private int version;

    private string friendlyNameField;

    private string usePortField;

    private bool preferredField;

    private string serverNameField;

    private string isamPortNumberField;

    private string sqlPortNumberField;

    private string hostOrIPField;

    private string userNameField;

    private string userEncriptedPasswordField;

    private string databaseField;

    private string charsetField;

    private int timeoutField;

    private int sslModeField;

    private string sslCertField;

    private int sslIsamModeField;

    private string sslIsamCertField;

    public ACEServer() {
        this.friendlyNameField = "New Server";
        this.serverNameField = "TORRATRAS";
        this.hostOrIPField = "localhost";
        this.databaseField = "ctreesql";
        this.sqlPortNumberField = "6597";
        this.isamPortNumberField = "5597";
        this.userNameField = this.UserPassword = "ADMIN";
   }

    public ACEServer(ACEServer srv)
    {
        this.friendlyNameField = srv.FriendlyName;
        this.usePortField = srv.usePortField;
        this.serverNameField = srv.ServerName;
        this.isamPortNumberField = srv.IsamPortNumber;
        this.sqlPortNumberField = srv.SqlPortNumber;
        this.hostOrIPField = srv.HostOrIP;
        this.userNameField = srv.UserName;
        this.UserPassword = srv.UserPassword;
        this.databaseField = srv.Database;
        this.timeoutField = srv.Timeout;
        this.charsetField = srv.Charset;
        this.sslModeField = srv.SslMode;
        this.sslCertField = srv.SslCert;
        this.sslIsamModeField = srv.sslIsamModeField;
        this.sslIsamCertField = srv.SslIsamCert;
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.Browsable(false)]
    public int Version {
        get {
            return this.version;
        }
        set {
            this.version = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string FriendlyName {
        get {
            return this.friendlyNameField;
        }
        set {
            this.friendlyNameField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public bool UsePort {
        get {
            return (this.usePortField == "true");
        }
        set {
            this.usePortField = value? "true" : "false";
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public bool IsPreferred
    {
        get
        {
            return this.preferredField;
        }
        set
        {
            this.preferredField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ServerName {
        get {
            return this.serverNameField;
        }
        set {
            this.serverNameField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string IsamPortNumber {
        get {
            return this.isamPortNumberField;
        }
        set {
            this.isamPortNumberField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string SqlPortNumber {
        get {
            return this.sqlPortNumberField;
        }
        set {
            this.sqlPortNumberField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string HostOrIP {
        get {
            return this.hostOrIPField;
        }
        set {
            this.hostOrIPField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string UserName {
        get {
            return this.userNameField;
        }
        set {
            this.userNameField = value;
        }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.PasswordPropertyText(true)]
    public string UserPassword {
        get {
            if(version < 1)
                return TorraTra.Helper.ACEServers.GetDecryptedValue(this.UserEncriptedPassword);
            else
                return TorraTra.Helper.ACEServers.Decrypt(this.UserEncriptedPassword);
        }
        set {
            if (version < 1)
                this.UserEncriptedPassword = TorraTra.Helper.ACEServers.GetEncryptedValue(value);
            else
                this.UserEncriptedPassword = TorraTra.Helper.ACEServers.Encrypt(value);
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElement("UserPassword", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ComponentModel.Browsable(false)]
    public string UserEncriptedPassword {
        get {
            return this.userEncriptedPasswordField;
        }
        set {
            this.userEncriptedPasswordField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Database {
        get {
            return this.databaseField;
        }
        set {
            this.databaseField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int Timeout {
        get {
            return this.timeoutField;
        }
        set {
            this.timeoutField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Charset {
        get {
            return this.charsetField;
        }
        set {
            this.charsetField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int SslMode {
        get {
            return this.sslModeField;
        }
        set {
            this.sslModeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string SslCert {
        get {
            return this.sslCertField;
        }
        set {
            this.sslCertField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public int SslIsamMode {
        get {
            return this.sslIsamModeField;
        }
        set {
            this.sslIsamModeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string SslIsamCert {
        get {
            return this.sslIsamCertField;
        }
        set {
            this.sslIsamCertField = value;
        }
    }
}
