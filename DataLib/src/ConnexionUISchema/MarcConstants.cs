namespace ConnexionUISchema
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORC3CONSTANTDATAIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nm:")]
        nm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in:")]
        @in,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ms:")]
        ms,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd:")]
        cd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rcnt:")]
        rcnt,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORC3CONSTANTDATASearchScreenIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nm:")]
        nm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in:")]
        @in,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ms:")]
        ms,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORC3CONSTANTDATASortKey {
        
        /// <remarks/>
        CDName,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORC3SAVEIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sm:")]
        sm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn:")]
        sn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rn:")]
        rn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("id=")]
        id,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ud:")]
        ud,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ms:")]
        ms,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs=")]
        cs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("as=")]
        @as,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ss=")]
        ss,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ml:")]
        ml,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("is:")]
        @is,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("st=")]
        st,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rcnt:")]
        rcnt,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rs=")]
        rs,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ri:")]
        ri,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORC3SAVESearchScreenIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sm:")]
        sm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn:")]
        sn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rn:")]
        rn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("id=")]
        id,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ud:")]
        ud,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ms:")]
        ms,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs=")]
        cs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("as=")]
        @as,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ss=")]
        ss,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ml:")]
        ml,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rs=")]
        rs,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ri:")]
        ri,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORC3SAVESortKey {
        
        /// <remarks/>
        DCDate,
        
        /// <remarks/>
        DCTitle,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHCONSTANTDATAIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd:")]
        cd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nm:")]
        nm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in:")]
        @in,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHCONSTANTDATASearchScreenIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nm:")]
        nm,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHCONSTANTDATASortKey {
        
        /// <remarks/>
        CDName,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHDBIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn:")]
        pn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("co:")]
        co,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn:")]
        cn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su:")]
        su,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gg:")]
        gg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ju:")]
        ju,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ju=")]
        ju1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lccn:")]
        lccn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc:")]
        lc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ar:")]
        ar,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("re:")]
        re,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sb:")]
        sb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cw:")]
        cw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cp:")]
        cp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cj:")]
        cj,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd=")]
        cd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("aa:")]
        aa,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bb:")]
        bb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cc:")]
        cc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ge:")]
        ge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("me:")]
        me,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ahts:")]
        ahts,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cb:")]
        cb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("np:")]
        np,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn:")]
        bn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in:")]
        @in,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pd:")]
        pd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd:")]
        cd1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("td:")]
        td,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sd:")]
        sd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nw:")]
        nw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sj:")]
        sj,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("go:")]
        go,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sc:")]
        sc,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sp:")]
        sp,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln:")]
        ln,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("an:")]
        an,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cm:")]
        cm,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ik:")]
        ik,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("en:")]
        en,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rx:")]
        rx,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs:")]
        cs,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dx:")]
        dx,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("kw:")]
        kw,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nt:")]
        nt,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHDBSAVEIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn:")]
        sn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lccn:")]
        lccn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc:")]
        lc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ar:")]
        ar,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn:")]
        pn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("co:")]
        co,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn:")]
        cn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su:")]
        su,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gg:")]
        gg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ju:")]
        ju,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("re:")]
        re,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sb:")]
        sb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ud:")]
        ud,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cw:")]
        cw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cp:")]
        cp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cj:")]
        cj,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd=")]
        cd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("aa:")]
        aa,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bb:")]
        bb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cc:")]
        cc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gn:")]
        gn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cb:")]
        cb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sm:")]
        sm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("is:")]
        @is,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("st=")]
        st,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs=")]
        cs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs:")]
        cs1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rcnt:")]
        rcnt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rs=")]
        rs,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ri:")]
        ri,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ge:")]
        ge,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sj:")]
        sj,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("go:")]
        go,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sc:")]
        sc,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CDRule {
        
        /// <remarks/>
        wholeRecord,
        
        /// <remarks/>
        fixedFieldsOnly,
        
        /// <remarks/>
        variableFieldsOnly,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AuthCDRule {
        
        /// <remarks/>
        wholeRecord,
        
        /// <remarks/>
        fixedFieldsOnly,

        /// <remarks/>
        variableFieldsOnly    
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AUTHHISTORYIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("me:")]
        me,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln:")]
        ln,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("an:")]
        an,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ahs:")]
        ahs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ahts:")]
        ahts,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AUTHHISTORYSearchScreenIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("me:")]
        me,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln:")]
        ln,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("an:")]
        an,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ahs:")]
        ahs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ahts:")]
        ahts,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AUTHHISTORYSortKey {
        
        /// <remarks/>
        mainentry,
        
        /// <remarks/>
        timestamp,
        
        /// <remarks/>
        lccnkey,
        
        /// <remarks/>
        arnkey,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AUTHHISTORYbrowseIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("me=")]
        me,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("an:")]
        an,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln=")]
        ln,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ahts:")]
        ahts,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AUTHREVIEWIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sm:")]
        sm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ri:")]
        ri,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AUTHREVIEWSortKey {
        
        /// <remarks/>
        instkey,
        
        /// <remarks/>
        mainentry,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum AuthControlType {
        
        /// <remarks/>
        INITIAL,
        
        /// <remarks/>
        DEWEY,
        
        /// <remarks/>
        NORMAL,
        
        /// <remarks/>
        MULTI,
        
        /// <remarks/>
        FINALIZE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum BIBREVIEWIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sm:")]
        sm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ri:")]
        ri,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum BIBREVIEWSortKey {
        
        /// <remarks/>
        inst,
        
        /// <remarks/>
        DCTitle,
    }
}

namespace ConnexionUISchema
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public enum CDFRecTypeType {
        
        /// <remarks/>
        Bibliographic,
        
        /// <remarks/>
        Authority,

        /// <remarks/>
        Holdings,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CDFRecTypeType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public enum CDFRecTypeType1 {
        
        /// <remarks/>
        Bibliographic,
        
        /// <remarks/>
        Authority,

        /// <remarks/>
        Holdings,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CDFRecTypeType", Namespace="http://cweb.veltarix.org/CDF/BibCD/Schema.xsd")]
    public enum CDFRecTypeType2 {
        
        /// <remarks/>
        Bibliographic,
        
        /// <remarks/>
        Authority,

        /// <remarks/>
        Holdings,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CDFRecTypeType", Namespace="http://cweb.veltarix.org/CDF/Auth/Schema.xsd")]
    public enum CDFRecTypeType3 {
        
        /// <remarks/>
        Authority,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CDFRecTypeType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public enum CDFRecTypeType4 {
        
        /// <remarks/>
        Bibliographic,
        
        /// <remarks/>
        Authority,

        /// <remarks/>
        Holdings,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CDFRecTypeType", Namespace="http://cweb.veltarix.org/CDF/AuthCD/Schema.xsd")]
    public enum CDFRecTypeType5 {
        
        /// <remarks/>
        Authority,
    }
}
