namespace ConnexionUISchema {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum defaultClassification {
        
        /// <remarks/>
        dewey,
        
        /// <remarks/>
        lc,
        
        /// <remarks/>
        nlm,
        
        /// <remarks/>
        nal,
        
        /// <remarks/>
        gd,
        
        /// <remarks/>
        udc,
        
        /// <remarks/>
        can,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum direction {
        
        /// <remarks/>
        previous,
        
        /// <remarks/>
        next,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum elementType {
        
        /// <remarks/>
        RootField,
        
        /// <remarks/>
        FixedField,
        
        /// <remarks/>
        FixedElement,
        
        /// <remarks/>
        VariableField,
        
        /// <remarks/>
        Indicator,
        
        /// <remarks/>
        Subfield,
        
        /// <remarks/>
        None,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum errorMsgType {
        
        /// <remarks/>
        browser,
        
        /// <remarks/>
        error,
        
        /// <remarks/>
        confirmation,
        
        /// <remarks/>
        warning,
        
        /// <remarks/>
        clientconfirmation,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum errorType {
        
        /// <remarks/>
        DataValidity,
        
        /// <remarks/>
        ElementValidity,
        
        /// <remarks/>
        FormatValidity,
        
        /// <remarks/>
        CodeValidity,
        
        /// <remarks/>
        CodeRepeatability,
        
        /// <remarks/>
        CodeSpaces,
        
        /// <remarks/>
        RelationshipMustHave,
        
        /// <remarks/>
        RelationshipCantHave,
        
        /// <remarks/>
        RelationshipAnyHave,
        
        /// <remarks/>
        MinOccurrence,
        
        /// <remarks/>
        MaxOccurrence,
        
        /// <remarks/>
        MinLength,
        
        /// <remarks/>
        MaxLength,
        
        /// <remarks/>
        DuplicateFields,
        
        /// <remarks/>
        DuplicateData,
        
        /// <remarks/>
        ProcessError,
        
        /// <remarks/>
        LinkValidity,
        
        /// <remarks/>
        ScriptMismatch,
        
        /// <remarks/>
        ScriptMissing,
        
        /// <remarks/>
        IncorrectLength,
        
        /// <remarks/>
        CheckDigit,
        
        /// <remarks/>
        DuplicateRecord,
        
        /// <remarks/>
        Conflict,
        
        /// <remarks/>
        InvalidData,
        
        /// <remarks/>
        Data,
        
        /// <remarks/>
        NotAuthorizedToChange,
        
        /// <remarks/>
        NotAuthorizedToAdd,
        
        /// <remarks/>
        NotAuthorizedToDelete,
        
        /// <remarks/>
        OriginalRecordReplaced,
        
        /// <remarks/>
        NoMasterRecord,
        
        /// <remarks/>
        InvalidSymbol,
        
        /// <remarks/>
        ControlNumberConflict,
        
        /// <remarks/>
        AUTHORITY_SUBJECT,
        
        /// <remarks/>
        INVALID_AUTHORIZATION_LEVEL,
        
        /// <remarks/>
        NOT_AUTHORIZED_TO_ENHANCE,
        
        /// <remarks/>
        RECORD_AUTHENTICATED,
        
        /// <remarks/>
        REPLACE_NOT_ALLOWED_Q08,
        
        /// <remarks/>
        REPLACE_NOT_ALLOWED_Q17,
        
        /// <remarks/>
        ENHANCE_REPLACE_NOT_ALLOWED,
        
        /// <remarks/>
        REPLACE_RECORD_NOT_MODIFIED,
        
        /// <remarks/>
        InvalidScipioIR,
        
        /// <remarks/>
        InvalidScipioMaster,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum fetchRecordType {
        
        /// <remarks/>
        fullRecord,
        
        /// <remarks/>
        briefList,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd")]
    public enum formatType {
        
        /// <remarks/>
        VELTARIX,
        
        /// <remarks/>
        MARC21,
        
        /// <remarks/>
        UNIMARC,
        
        /// <remarks/>
        CORC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="formatType", Namespace="http://cweb.veltarix.org/CDF/BibSave/Schema.xsd")]
    public enum formatType1 {
        
        /// <remarks/>
        VELTARIX,
        
        /// <remarks/>
        MARC21,
        
        /// <remarks/>
        UNIMARC,
        
        /// <remarks/>
        CORC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="formatType", Namespace="http://cweb.veltarix.org/CDF/BibCD/Schema.xsd")]
    public enum formatType2 {
        
        /// <remarks/>
        VELTARIX,
        
        /// <remarks/>
        MARC21,
        
        /// <remarks/>
        UNIMARC,
        
        /// <remarks/>
        CORC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="formatType", Namespace="http://cweb.veltarix.org/CDF/Auth/Schema.xsd")]
    public enum formatType3 {
        
        /// <remarks/>
        VELTARIX,
        
        /// <remarks/>
        MARC21,
        
        /// <remarks/>
        UNIMARC,
        
        /// <remarks/>
        CORC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="formatType", Namespace="http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd")]
    public enum formatType4 {
        
        /// <remarks/>
        VELTARIX,
        
        /// <remarks/>
        MARC21,
        
        /// <remarks/>
        UNIMARC,
        
        /// <remarks/>
        CORC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="formatType", Namespace="http://cweb.veltarix.org/CDF/AuthCD/Schema.xsd")]
    public enum formatType5 {
        
        /// <remarks/>
        VELTARIX,
        
        /// <remarks/>
        MARC21,
        
        /// <remarks/>
        UNIMARC,
        
        /// <remarks/>
        CORC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum generalReviewStatus {
        
        /// <remarks/>
        Submitted,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum genericIndexType {
        
        /// <remarks/>
        CORC3SAVEIndex,
        
        /// <remarks/>
        CORC3CONSTANTDATAIndex,
        
        /// <remarks/>
        NEWSIndex,
        
        /// <remarks/>
        CORCAUTHDBIndex,
        
        /// <remarks/>
        CORCAUTHDBbrowseIndex,
        
        /// <remarks/>
        CORCAUTHDBSAVEIndex,
        
        /// <remarks/>
        CORCAUTHCONSTANTDATAIndex,
        
        /// <remarks/>
        BIBREVIEWIndex,
        
        /// <remarks/>
        AUTHREVIEWIndex,
        
        /// <remarks/>
        FENNEBEXIndex,
        
        /// <remarks/>
        MCSCATIndex,
        
        /// <remarks/>
        AUTHHISTORYIndex,
        
        /// <remarks/>
        AUTHHISTORYbrowseIndex,
        
        /// <remarks/>
        ZENDATRAIndex,
        
        /// <remarks/>
        HPBbrowseIndex,
        
        /// <remarks/>
        HPBSAVEIndex,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum holdingsType {
        
        /// <remarks/>
        allHoldings,
        
        /// <remarks/>
        regionHoldings,
        
        /// <remarks/>
        stateHoldings,
        
        /// <remarks/>
        defaultHoldings,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum internet {
        
        /// <remarks/>
        internet,
        
        /// <remarks/>
        other,
        
        /// <remarks/>
        url,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("not url")]
        noturl,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum kwIndex {
        
        /// <remarks/>
        ti,
        
        /// <remarks/>
        au,
        
        /// <remarks/>
        am,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("io:")]
        io,
        
        /// <remarks/>
        sd,
        
        /// <remarks/>
        sr,
        
        /// <remarks/>
        cr,
        
        /// <remarks/>
        cn,
        
        /// <remarks/>
        co,
        
        /// <remarks/>
        dd,
        
        /// <remarks/>
        ea,
        
        /// <remarks/>
        et,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nu:")]
        nu,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nu=")]
        nu1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ir:")]
        ir,
        
        /// <remarks/>
        sc,
        
        /// <remarks/>
        lc,
        
        /// <remarks/>
        sl,
        
        /// <remarks/>
        sm,
        
        /// <remarks/>
        ag,
        
        /// <remarks/>
        sa,
        
        /// <remarks/>
        ca,
        
        /// <remarks/>
        lm,
        
        /// <remarks/>
        nt,
        
        /// <remarks/>
        pn,
        
        /// <remarks/>
        pl,
        
        /// <remarks/>
        pb,
        
        /// <remarks/>
        rn,
        
        /// <remarks/>
        ss,
        
        /// <remarks/>
        se,
        
        /// <remarks/>
        nn,
        
        /// <remarks/>
        su,
        
        /// <remarks/>
        st,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sy:")]
        sy,
        
        /// <remarks/>
        ut,
        
        /// <remarks/>
        ud,
        
        /// <remarks/>
        vn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("am:")]
        am1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("am=")]
        am2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ac=")]
        ac,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bc:")]
        bc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs=")]
        cs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd:")]
        cd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn:")]
        cn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn=")]
        cn2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nc:")]
        nc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nc=")]
        nc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cnw=")]
        cnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ncw=")]
        ncw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("d2:")]
        d2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ge:")]
        ge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ge=")]
        ge1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gn:")]
        gn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("li:")]
        li,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("l4:")]
        l4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("zu:")]
        zu,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("l5:")]
        l5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn:")]
        bn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn=")]
        bn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in:")]
        @in,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in=")]
        in1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("kw:")]
        kw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hc:")]
        hc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hc=")]
        hc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hcw=")]
        hcw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc:")]
        lc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc=")]
        lc2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln:")]
        ln,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln=")]
        ln1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hl:")]
        hl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hl=")]
        hl1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hlw=")]
        hlw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hm:")]
        hm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hm=")]
        hm1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hmw=")]
        hmw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mc:")]
        mc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mc=")]
        mc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ag:")]
        ag1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ha:")]
        ha,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ha=")]
        ha1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("haw=")]
        haw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ca:")]
        ca1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("he:")]
        he,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("he=")]
        he1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hew=")]
        hew,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lm:")]
        lm1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lm=")]
        lm2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("au:")]
        au1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("au=")]
        au2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("auw=")]
        auw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nd:")]
        nd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nt:")]
        nt1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no:")]
        no,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ho:")]
        ho,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ho=")]
        ho1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("how=")]
        how,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn:")]
        pn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pd:")]
        pd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn=")]
        pn2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("na:")]
        na,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("na=")]
        na1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("naw=")]
        naw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pnw=")]
        pnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pb:")]
        pb1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pl:")]
        pl1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mn:")]
        mn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mn=")]
        mn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pb=")]
        pb2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hr:")]
        hr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hr=")]
        hr1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hrw=")]
        hrw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rn:")]
        rn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hs:")]
        hs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hs=")]
        hs1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hsw=")]
        hsw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("se:")]
        se1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("se=")]
        se2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sew=")]
        sew,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn:")]
        sn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su:")]
        su1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su=")]
        su2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("suw=")]
        suw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("td:")]
        td,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti=")]
        ti2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tiw=")]
        tiw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ut:")]
        ut1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ut=")]
        ut2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("utw=")]
        utw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ud:")]
        ud1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vn:")]
        vn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dd:")]
        dd1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ds:")]
        ds,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sl:")]
        sl1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sl=")]
        sl2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ci:")]
        ci,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ci=")]
        ci1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ciw=")]
        ciw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ah:")]
        ah,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ah=")]
        ah1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ahw=")]
        ahw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ps:")]
        ps,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cx:")]
        cx,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cx=")]
        cx1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cxw=")]
        cxw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ia:")]
        ia,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ia=")]
        ia1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("iaw=")]
        iaw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rs:")]
        rs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rs=")]
        rs1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ll:")]
        ll,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nn:")]
        nn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ik:")]
        ik,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ik=")]
        ik1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rp=")]
        rp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dx:")]
        dx,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ot:")]
        ot,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ot=")]
        ot1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dm:")]
        dm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pv:")]
        pv,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("p3:")]
        p3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nx=")]
        nx,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("en:")]
        en,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gm:")]
        gm,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum language {
        
        /// <remarks/>
        abk,
        
        /// <remarks/>
        ace,
        
        /// <remarks/>
        ach,
        
        /// <remarks/>
        ada,
        
        /// <remarks/>
        ady,
        
        /// <remarks/>
        aar,
        
        /// <remarks/>
        afh,
        
        /// <remarks/>
        afr,
        
        /// <remarks/>
        afa,
        
        /// <remarks/>
        ain,
        
        /// <remarks/>
        aka,
        
        /// <remarks/>
        akk,
        
        /// <remarks/>
        alb,
        
        /// <remarks/>
        ale,
        
        /// <remarks/>
        alg,
        
        /// <remarks/>
        tut,
        
        /// <remarks/>
        amh,
        
        /// <remarks/>
        anp,
        
        /// <remarks/>
        apa,
        
        /// <remarks/>
        ara,
        
        /// <remarks/>
        arg,
        
        /// <remarks/>
        arc,
        
        /// <remarks/>
        arp,
        
        /// <remarks/>
        arn,
        
        /// <remarks/>
        arw,
        
        /// <remarks/>
        arm,
        
        /// <remarks/>
        rup,
        
        /// <remarks/>
        art,
        
        /// <remarks/>
        asm,
        
        /// <remarks/>
        ath,
        
        /// <remarks/>
        aus,
        
        /// <remarks/>
        map,
        
        /// <remarks/>
        ava,
        
        /// <remarks/>
        ave,
        
        /// <remarks/>
        awa,
        
        /// <remarks/>
        aym,
        
        /// <remarks/>
        aze,
        
        /// <remarks/>
        nah,
        
        /// <remarks/>
        ast,
        
        /// <remarks/>
        ban,
        
        /// <remarks/>
        bat,
        
        /// <remarks/>
        bal,
        
        /// <remarks/>
        bam,
        
        /// <remarks/>
        bai,
        
        /// <remarks/>
        bad,
        
        /// <remarks/>
        bnt,
        
        /// <remarks/>
        bas,
        
        /// <remarks/>
        bak,
        
        /// <remarks/>
        baq,
        
        /// <remarks/>
        btk,
        
        /// <remarks/>
        bej,
        
        /// <remarks/>
        bem,
        
        /// <remarks/>
        ben,
        
        /// <remarks/>
        ber,
        
        /// <remarks/>
        bho,
        
        /// <remarks/>
        bih,
        
        /// <remarks/>
        bik,
        
        /// <remarks/>
        byn,
        
        /// <remarks/>
        bin,
        
        /// <remarks/>
        bis,
        
        /// <remarks/>
        nob,
        
        /// <remarks/>
        bos,
        
        /// <remarks/>
        bra,
        
        /// <remarks/>
        bre,
        
        /// <remarks/>
        bug,
        
        /// <remarks/>
        bul,
        
        /// <remarks/>
        bua,
        
        /// <remarks/>
        bur,
        
        /// <remarks/>
        bel,
        
        /// <remarks/>
        cad,
        
        /// <remarks/>
        car,
        
        /// <remarks/>
        cat,
        
        /// <remarks/>
        cau,
        
        /// <remarks/>
        ceb,
        
        /// <remarks/>
        cel,
        
        /// <remarks/>
        cai,
        
        /// <remarks/>
        chg,
        
        /// <remarks/>
        cmc,
        
        /// <remarks/>
        cha,
        
        /// <remarks/>
        che,
        
        /// <remarks/>
        chr,
        
        /// <remarks/>
        chy,
        
        /// <remarks/>
        chb,
        
        /// <remarks/>
        chi,
        
        /// <remarks/>
        chn,
        
        /// <remarks/>
        chp,
        
        /// <remarks/>
        oji,
        
        /// <remarks/>
        cho,
        
        /// <remarks/>
        chu,
        
        /// <remarks/>
        chk,
        
        /// <remarks/>
        chv,
        
        /// <remarks/>
        cop,
        
        /// <remarks/>
        cor,
        
        /// <remarks/>
        cos,
        
        /// <remarks/>
        cre,
        
        /// <remarks/>
        mus,
        
        /// <remarks/>
        crp,
        
        /// <remarks/>
        cpe,
        
        /// <remarks/>
        cpf,
        
        /// <remarks/>
        cpp,
        
        /// <remarks/>
        crh,
        
        /// <remarks/>
        cus,
        
        /// <remarks/>
        cze,
        
        /// <remarks/>
        dak,
        
        /// <remarks/>
        dan,
        
        /// <remarks/>
        dar,
        
        /// <remarks/>
        day,
        
        /// <remarks/>
        del,
        
        /// <remarks/>
        din,
        
        /// <remarks/>
        div,
        
        /// <remarks/>
        doi,
        
        /// <remarks/>
        dgr,
        
        /// <remarks/>
        dra,
        
        /// <remarks/>
        dua,
        
        /// <remarks/>
        dut,
        
        /// <remarks/>
        dum,
        
        /// <remarks/>
        dyu,
        
        /// <remarks/>
        dzo,
        
        /// <remarks/>
        frs,
        
        /// <remarks/>
        efi,
        
        /// <remarks/>
        egy,
        
        /// <remarks/>
        eka,
        
        /// <remarks/>
        elx,
        
        /// <remarks/>
        eng,
        
        /// <remarks/>
        enm,
        
        /// <remarks/>
        ang,
        
        /// <remarks/>
        myv,
        
        /// <remarks/>
        epo,
        
        /// <remarks/>
        est,
        
        /// <remarks/>
        gez,
        
        /// <remarks/>
        ewe,
        
        /// <remarks/>
        ewo,
        
        /// <remarks/>
        fan,
        
        /// <remarks/>
        fat,
        
        /// <remarks/>
        fao,
        
        /// <remarks/>
        fij,
        
        /// <remarks/>
        fil,
        
        /// <remarks/>
        fin,
        
        /// <remarks/>
        fiu,
        
        /// <remarks/>
        fon,
        
        /// <remarks/>
        fre,
        
        /// <remarks/>
        frm,
        
        /// <remarks/>
        fro,
        
        /// <remarks/>
        fur,
        
        /// <remarks/>
        ful,
        
        /// <remarks/>
        gaa,
        
        /// <remarks/>
        gla,
        
        /// <remarks/>
        glg,
        
        /// <remarks/>
        lug,
        
        /// <remarks/>
        gay,
        
        /// <remarks/>
        gba,
        
        /// <remarks/>
        geo,
        
        /// <remarks/>
        ger,
        
        /// <remarks/>
        gmh,
        
        /// <remarks/>
        goh,
        
        /// <remarks/>
        gem,
        
        /// <remarks/>
        gil,
        
        /// <remarks/>
        gon,
        
        /// <remarks/>
        gor,
        
        /// <remarks/>
        got,
        
        /// <remarks/>
        grb,
        
        /// <remarks/>
        grc,
        
        /// <remarks/>
        gre,
        
        /// <remarks/>
        grn,
        
        /// <remarks/>
        guj,
        
        /// <remarks/>
        gwi,
        
        /// <remarks/>
        hai,
        
        /// <remarks/>
        hat,
        
        /// <remarks/>
        hau,
        
        /// <remarks/>
        haw,
        
        /// <remarks/>
        heb,
        
        /// <remarks/>
        her,
        
        /// <remarks/>
        hil,
        
        /// <remarks/>
        him,
        
        /// <remarks/>
        hin,
        
        /// <remarks/>
        hmo,
        
        /// <remarks/>
        hit,
        
        /// <remarks/>
        hmn,
        
        /// <remarks/>
        hun,
        
        /// <remarks/>
        hup,
        
        /// <remarks/>
        iba,
        
        /// <remarks/>
        ice,
        
        /// <remarks/>
        ido,
        
        /// <remarks/>
        ibo,
        
        /// <remarks/>
        ijo,
        
        /// <remarks/>
        ilo,
        
        /// <remarks/>
        smn,
        
        /// <remarks/>
        inc,
        
        /// <remarks/>
        ine,
        
        /// <remarks/>
        ind,
        
        /// <remarks/>
        inh,
        
        /// <remarks/>
        ina,
        
        /// <remarks/>
        ile,
        
        /// <remarks/>
        iku,
        
        /// <remarks/>
        ipk,
        
        /// <remarks/>
        ira,
        
        /// <remarks/>
        sga,
        
        /// <remarks/>
        gle,
        
        /// <remarks/>
        mga,
        
        /// <remarks/>
        iro,
        
        /// <remarks/>
        ita,
        
        /// <remarks/>
        jpn,
        
        /// <remarks/>
        jav,
        
        /// <remarks/>
        jrb,
        
        /// <remarks/>
        jpr,
        
        /// <remarks/>
        kbd,
        
        /// <remarks/>
        kab,
        
        /// <remarks/>
        kac,
        
        /// <remarks/>
        kal,
        
        /// <remarks/>
        xal,
        
        /// <remarks/>
        kam,
        
        /// <remarks/>
        kan,
        
        /// <remarks/>
        kau,
        
        /// <remarks/>
        kaa,
        
        /// <remarks/>
        krc,
        
        /// <remarks/>
        krl,
        
        /// <remarks/>
        kar,
        
        /// <remarks/>
        kas,
        
        /// <remarks/>
        csb,
        
        /// <remarks/>
        kaw,
        
        /// <remarks/>
        kaz,
        
        /// <remarks/>
        kha,
        
        /// <remarks/>
        khm,
        
        /// <remarks/>
        khi,
        
        /// <remarks/>
        kho,
        
        /// <remarks/>
        kik,
        
        /// <remarks/>
        kmb,
        
        /// <remarks/>
        kir,
        
        /// <remarks/>
        tlh,
        
        /// <remarks/>
        kom,
        
        /// <remarks/>
        kon,
        
        /// <remarks/>
        kok,
        
        /// <remarks/>
        kut,
        
        /// <remarks/>
        kor,
        
        /// <remarks/>
        kpe,
        
        /// <remarks/>
        kro,
        
        /// <remarks/>
        kua,
        
        /// <remarks/>
        kum,
        
        /// <remarks/>
        kur,
        
        /// <remarks/>
        kru,
        
        /// <remarks/>
        kos,
        
        /// <remarks/>
        lad,
        
        /// <remarks/>
        lah,
        
        /// <remarks/>
        lam,
        
        /// <remarks/>
        lao,
        
        /// <remarks/>
        lat,
        
        /// <remarks/>
        lav,
        
        /// <remarks/>
        lez,
        
        /// <remarks/>
        lim,
        
        /// <remarks/>
        lin,
        
        /// <remarks/>
        lit,
        
        /// <remarks/>
        jbo,
        
        /// <remarks/>
        nds,
        
        /// <remarks/>
        dsb,
        
        /// <remarks/>
        loz,
        
        /// <remarks/>
        lub,
        
        /// <remarks/>
        lua,
        
        /// <remarks/>
        lui,
        
        /// <remarks/>
        smj,
        
        /// <remarks/>
        lun,
        
        /// <remarks/>
        luo,
        
        /// <remarks/>
        lus,
        
        /// <remarks/>
        ltz,
        
        /// <remarks/>
        mac,
        
        /// <remarks/>
        mad,
        
        /// <remarks/>
        mag,
        
        /// <remarks/>
        mai,
        
        /// <remarks/>
        mak,
        
        /// <remarks/>
        mlg,
        
        /// <remarks/>
        may,
        
        /// <remarks/>
        mal,
        
        /// <remarks/>
        mlt,
        
        /// <remarks/>
        mnc,
        
        /// <remarks/>
        mdr,
        
        /// <remarks/>
        man,
        
        /// <remarks/>
        mni,
        
        /// <remarks/>
        mno,
        
        /// <remarks/>
        glv,
        
        /// <remarks/>
        mao,
        
        /// <remarks/>
        mar,
        
        /// <remarks/>
        chm,
        
        /// <remarks/>
        mah,
        
        /// <remarks/>
        mwr,
        
        /// <remarks/>
        mas,
        
        /// <remarks/>
        myn,
        
        /// <remarks/>
        men,
        
        /// <remarks/>
        mic,
        
        /// <remarks/>
        min,
        
        /// <remarks/>
        mwl,
        
        /// <remarks/>
        mis,
        
        /// <remarks/>
        moh,
        
        /// <remarks/>
        mdf,
        
        /// <remarks/>
        mol,
        
        /// <remarks/>
        mkh,
        
        /// <remarks/>
        lol,
        
        /// <remarks/>
        mon,
        
        /// <remarks/>
        mos,
        
        /// <remarks/>
        mul,
        
        /// <remarks/>
        mun,
        
        /// <remarks/>
        nau,
        
        /// <remarks/>
        nav,
        
        /// <remarks/>
        nde,
        
        /// <remarks/>
        nbl,
        
        /// <remarks/>
        ndo,
        
        /// <remarks/>
        nap,
        
        /// <remarks/>
        nep,
        
        /// <remarks/>
        @new,
        
        /// <remarks/>
        nwc,
        
        /// <remarks/>
        nia,
        
        /// <remarks/>
        nic,
        
        /// <remarks/>
        ssa,
        
        /// <remarks/>
        niu,
        
        /// <remarks/>
        nog,
        
        /// <remarks/>
        nai,
        
        /// <remarks/>
        frr,
        
        /// <remarks/>
        sme,
        
        /// <remarks/>
        nso,
        
        /// <remarks/>
        nor,
        
        /// <remarks/>
        nub,
        
        /// <remarks/>
        nym,
        
        /// <remarks/>
        nya,
        
        /// <remarks/>
        nyn,
        
        /// <remarks/>
        nno,
        
        /// <remarks/>
        nyo,
        
        /// <remarks/>
        nzi,
        
        /// <remarks/>
        oci,
        
        /// <remarks/>
        non,
        
        /// <remarks/>
        peo,
        
        /// <remarks/>
        ori,
        
        /// <remarks/>
        orm,
        
        /// <remarks/>
        osa,
        
        /// <remarks/>
        oss,
        
        /// <remarks/>
        oto,
        
        /// <remarks/>
        ota,
        
        /// <remarks/>
        pal,
        
        /// <remarks/>
        pau,
        
        /// <remarks/>
        pli,
        
        /// <remarks/>
        pam,
        
        /// <remarks/>
        pag,
        
        /// <remarks/>
        pan,
        
        /// <remarks/>
        pap,
        
        /// <remarks/>
        paa,
        
        /// <remarks/>
        per,
        
        /// <remarks/>
        phi,
        
        /// <remarks/>
        phn,
        
        /// <remarks/>
        pol,
        
        /// <remarks/>
        pon,
        
        /// <remarks/>
        por,
        
        /// <remarks/>
        pra,
        
        /// <remarks/>
        pro,
        
        /// <remarks/>
        pus,
        
        /// <remarks/>
        que,
        
        /// <remarks/>
        raj,
        
        /// <remarks/>
        rap,
        
        /// <remarks/>
        rar,
        
        /// <remarks/>
        roh,
        
        /// <remarks/>
        roa,
        
        /// <remarks/>
        rum,
        
        /// <remarks/>
        rom,
        
        /// <remarks/>
        kin,
        
        /// <remarks/>
        run,
        
        /// <remarks/>
        rus,
        
        /// <remarks/>
        sal,
        
        /// <remarks/>
        sam,
        
        /// <remarks/>
        smi,
        
        /// <remarks/>
        smo,
        
        /// <remarks/>
        sad,
        
        /// <remarks/>
        sag,
        
        /// <remarks/>
        san,
        
        /// <remarks/>
        sat,
        
        /// <remarks/>
        srd,
        
        /// <remarks/>
        sas,
        
        /// <remarks/>
        sco,
        
        /// <remarks/>
        sel,
        
        /// <remarks/>
        sem,
        
        /// <remarks/>
        scc,
        
        /// <remarks/>
        scr,
        
        /// <remarks/>
        srr,
        
        /// <remarks/>
        shn,
        
        /// <remarks/>
        sna,
        
        /// <remarks/>
        iii,
        
        /// <remarks/>
        scn,
        
        /// <remarks/>
        sid,
        
        /// <remarks/>
        sgn,
        
        /// <remarks/>
        bla,
        
        /// <remarks/>
        snd,
        
        /// <remarks/>
        sin,
        
        /// <remarks/>
        sit,
        
        /// <remarks/>
        sio,
        
        /// <remarks/>
        sms,
        
        /// <remarks/>
        den,
        
        /// <remarks/>
        sla,
        
        /// <remarks/>
        slo,
        
        /// <remarks/>
        slv,
        
        /// <remarks/>
        sog,
        
        /// <remarks/>
        som,
        
        /// <remarks/>
        son,
        
        /// <remarks/>
        snk,
        
        /// <remarks/>
        wen,
        
        /// <remarks/>
        sot,
        
        /// <remarks/>
        sai,
        
        /// <remarks/>
        alt,
        
        /// <remarks/>
        sma,
        
        /// <remarks/>
        spa,
        
        /// <remarks/>
        srn,
        
        /// <remarks/>
        suk,
        
        /// <remarks/>
        sux,
        
        /// <remarks/>
        sun,
        
        /// <remarks/>
        sus,
        
        /// <remarks/>
        swa,
        
        /// <remarks/>
        ssw,
        
        /// <remarks/>
        swe,
        
        /// <remarks/>
        gsw,
        
        /// <remarks/>
        syr,
        
        /// <remarks/>
        tgl,
        
        /// <remarks/>
        tah,
        
        /// <remarks/>
        tai,
        
        /// <remarks/>
        tgk,
        
        /// <remarks/>
        tmh,
        
        /// <remarks/>
        tam,
        
        /// <remarks/>
        tat,
        
        /// <remarks/>
        tel,
        
        /// <remarks/>
        ter,
        
        /// <remarks/>
        tet,
        
        /// <remarks/>
        tha,
        
        /// <remarks/>
        tib,
        
        /// <remarks/>
        tig,
        
        /// <remarks/>
        tir,
        
        /// <remarks/>
        tem,
        
        /// <remarks/>
        tiv,
        
        /// <remarks/>
        tli,
        
        /// <remarks/>
        tpi,
        
        /// <remarks/>
        tkl,
        
        /// <remarks/>
        tog,
        
        /// <remarks/>
        ton,
        
        /// <remarks/>
        tsi,
        
        /// <remarks/>
        tso,
        
        /// <remarks/>
        tsn,
        
        /// <remarks/>
        tum,
        
        /// <remarks/>
        tup,
        
        /// <remarks/>
        tur,
        
        /// <remarks/>
        tuk,
        
        /// <remarks/>
        tvl,
        
        /// <remarks/>
        tyv,
        
        /// <remarks/>
        twi,
        
        /// <remarks/>
        udm,
        
        /// <remarks/>
        uga,
        
        /// <remarks/>
        uig,
        
        /// <remarks/>
        ukr,
        
        /// <remarks/>
        umb,
        
        /// <remarks/>
        und,
        
        /// <remarks/>
        hsb,
        
        /// <remarks/>
        urd,
        
        /// <remarks/>
        uzb,
        
        /// <remarks/>
        vai,
        
        /// <remarks/>
        ven,
        
        /// <remarks/>
        vie,
        
        /// <remarks/>
        vol,
        
        /// <remarks/>
        vot,
        
        /// <remarks/>
        wak,
        
        /// <remarks/>
        wal,
        
        /// <remarks/>
        wln,
        
        /// <remarks/>
        war,
        
        /// <remarks/>
        was,
        
        /// <remarks/>
        wel,
        
        /// <remarks/>
        fry,
        
        /// <remarks/>
        wol,
        
        /// <remarks/>
        xho,
        
        /// <remarks/>
        sah,
        
        /// <remarks/>
        yao,
        
        /// <remarks/>
        yap,
        
        /// <remarks/>
        yid,
        
        /// <remarks/>
        yor,
        
        /// <remarks/>
        ypk,
        
        /// <remarks/>
        znd,
        
        /// <remarks/>
        zap,
        
        /// <remarks/>
        zen,
        
        /// <remarks/>
        zha,
        
        /// <remarks/>
        zul,
        
        /// <remarks/>
        zun,
        
        /// <remarks/>
        zxx,
        
        /// <remarks/>
        syc,
        
        /// <remarks/>
        nqo,
        
        /// <remarks/>
        zza,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rar")]
        rar1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("arn")]
        arn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ast")]
        ast1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gsw")]
        gsw1,
        
        /// <remarks/>
        zbl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("alt")]
        alt1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("syr")]
        syr1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("wal")]
        wal1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("wen")]
        wen1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xal")]
        xal1,
    }
}
