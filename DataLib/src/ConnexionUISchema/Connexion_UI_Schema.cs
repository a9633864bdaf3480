namespace ConnexionUISchema {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum OLUCSortKey {
        
        /// <remarks/>
        authorKey,
        
        /// <remarks/>
        titleKey,
        
        /// <remarks/>
        dateKey,
        
        /// <remarks/>
        Score,
        
        /// <remarks/>
        VernacularBriefListsKey,
        
        /// <remarks/>
        VernacularTruncListsKey,
        
        /// <remarks/>
        VernacularBriefOrTruncListsKey,
        
        /// <remarks/>
        BriefListsKey,
        
        /// <remarks/>
        TruncListsKey,
        
        /// <remarks/>
        DateOfSaleKey,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum OLUCRankKey {

        /// <remarks/>
        VernacularBriefOrTruncRank,

        /// <remarks/>
        VernacularBriefOrTruncRankWithIR,

        /// <remarks/>
        BriefOrTruncRankWithIR,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum OLUCbrowseIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("am:")]
        am,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("am=")]
        am1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn:")]
        cn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn=")]
        cn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cnw=")]
        cnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ncw=")]
        ncw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dd:")]
        dd,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("kw:")]
        kw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc:")]
        lc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc=")]
        lc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hc:")]
        hc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hcw=")]
        hcw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hl:")]
        hl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hlw=")]
        hlw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hm:")]
        hm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hmw=")]
        hmw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ag:")]
        ag,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ha:")]
        ha,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("haw=")]
        haw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ca:")]
        ca,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("he:")]
        he,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hew=")]
        hew,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lm:")]
        lm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lm=")]
        lm1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("au:")]
        au,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("auw=")]
        auw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nt:")]
        nt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ho:")]
        ho,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("how=")]
        how,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn:")]
        pn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("na:")]
        na,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("naw=")]
        naw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pnw=")]
        pnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pb:")]
        pb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pl:")]
        pl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mn:")]
        mn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mn=")]
        mn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pb=")]
        pb1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hr:")]
        hr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hrw=")]
        hrw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hs:")]
        hs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hsw=")]
        hsw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("se:")]
        se,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sew=")]
        sew,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su:")]
        su,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("suw=")]
        suw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tiw=")]
        tiw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ut:")]
        ut,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("utw=")]
        utw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cf=")]
        cf,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("co:")]
        co,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("co=")]
        co1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nc:")]
        nc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nc=")]
        nc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cp:")]
        cp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cp=")]
        cp1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("de=")]
        de,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("qc:")]
        qc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gc:")]
        gc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gc=")]
        gc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hm=")]
        hm1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ha=")]
        ha1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("au=")]
        au1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("he=")]
        he1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ho=")]
        ho1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn=")]
        pn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("na=")]
        na1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rn:")]
        rn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hr=")]
        hr1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hs=")]
        hs1,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("se=")]
        se1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn:")]
        sn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su=")]
        su1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti=")]
        ti1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ut=")]
        ut1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tk:")]
        tk,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tkw=")]
        tkw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vp:")]
        vp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("yy:")]
        yy,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hl=")]
        hl1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mi=")]
        mi,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("io:")]
        io,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("ot:")]
        ot,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ot=")]
        ot1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("p3:")]
        p3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nx=")]
        nx,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("en:")]
        en,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum byStatusActionStatusEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Delete Holdings")]
        DeleteHoldings,

        /// <remarks/>
        Export,
        
        /// <remarks/>
        Label,
        
        /// <remarks/>
        Produce,
        
        /// <remarks/>
        Replace,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Update Holdings")]
        UpdateHoldings,
        
        /// <remarks/>
        Validate,
        
        /// <remarks/>
        Add,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum byStatusCategoryEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Action Status")]
        ActionStatus,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Workflow Status")]
        WorkflowStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Lock Status")]
        LockStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Source Status")]
        SourceStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("URL Status")]
        URLStatus,
        
        /// <remarks/>
        Status,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Review Status")]
        ReviewStatus,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum byStatusAuth {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("In-process")]
        Inprocess,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("In-review")]
        Inreview,
        
        /// <remarks/>
        Imported,
        
        /// <remarks/>
        New,
        
        /// <remarks/>
        Complete,
        
        /// <remarks/>
        Responded,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum byStatusLock {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Master Record Locked")]
        MasterRecordLocked,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum byStatusReview {
        
        /// <remarks/>
        Submitted,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum byStatusURL {

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("404 - Not found")]
        Item404Notfound,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("301 - Moved Permanently")]
        Item301MovedPermanently,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("302 - Moved Temporarily")]
        Item302MovedTemporarily,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum alIndex {
        
        /// <remarks/>
        institution,
        
        /// <remarks/>
        authorization,
        
        /// <remarks/>
        record,
        
        /// <remarks/>
        nonrecord,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum authorizationLevel {
        
        /// <remarks/>
        mst,
        
        /// <remarks/>
        mnt,
        
        /// <remarks/>
        enh,
        
        /// <remarks/>
        rcn,
        
        /// <remarks/>
        rcl,
        
        /// <remarks/>
        con,
        
        /// <remarks/>
        cor,
        
        /// <remarks/>
        ful,
        
        /// <remarks/>
        ltd,
        
        /// <remarks/>
        sch,
        
        /// <remarks/>
        enn,
        
        /// <remarks/>
        @ref,
        
        /// <remarks/>
        agt,
        
        /// <remarks/>
        nad,
        
        /// <remarks/>
        nws,
        
        /// <remarks/>
        req,
        
        /// <remarks/>
        nan,
        
        /// <remarks/>
        nar,
        
        /// <remarks/>
        @default,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum bibFormat {
        
        /// <remarks/>
        unk,
        
        /// <remarks/>
        bks,
        
        /// <remarks/>
        ser,
        
        /// <remarks/>
        mix,
        
        /// <remarks/>
        map,
        
        /// <remarks/>
        vis,
        
        /// <remarks/>
        sco,
        
        /// <remarks/>
        rec,
        
        /// <remarks/>
        com,
        
        /// <remarks/>
        @int,
        
        /// <remarks/>
        cnr,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum characterSets {
        
        /// <remarks/>
        roman,
        
        /// <remarks/>
        cjk,
        
        /// <remarks/>
        arabic,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum dataType {
        
        /// <remarks/>
        Ala,
        
        /// <remarks/>
        Alphabetic,
        
        /// <remarks/>
        AlphabeticLowerCase,
        
        /// <remarks/>
        AlphabeticUpperCase,
        
        /// <remarks/>
        Ascii,
        
        /// <remarks/>
        Numeric,
        
        /// <remarks/>
        Vernacular,
        
        /// <remarks/>
        CustomDefined,
        
        /// <remarks/>
        AlphaNumeric,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum catalogingSrc {
        
        /// <remarks/>
        DLC,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum databaseId {
        oluc,
        CorcAuthDB,
        corc3Save,
        corc3constantData,
        CorcAuthDBSave,
        corcauthconstantData,
        news,
        corc3,
        BibReview,
        AuthReview,
        fennebex,
        MCSCat,
        AuthHistory,
        instRecords,
        zendatra,
        zendatraSave,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum RequestType {
        
        /// <remarks/>
        actionRequest,
        
        /// <remarks/>
        AuthControlSingleHeadingRequest,
        
        /// <remarks/>
        browseFindRequest,
        
        /// <remarks/>
        browseRequest,
        
        /// <remarks/>
        byStatusRequest,
        
        /// <remarks/>
        cancelRequest,
        
        /// <remarks/>
        constantDataRequest,
        
        /// <remarks/>
        contactSupportRequest,
        
        /// <remarks/>
        displayHoldingsRequest,
        
        /// <remarks/>
        fetchRequest,
        
        /// <remarks/>
        logoffRequest,
        
        /// <remarks/>
        logonRequest,
        
        /// <remarks/>
        newRecordESIRequest,
        
        /// <remarks/>
        searchRequest,
        
        /// <remarks/>
        setExportStatRequest,
        
        /// <remarks/>
        importRecordsRequest,
        
        /// <remarks/>
        refreshSessionRequest,
        
        /// <remarks/>
        switchToLongTermLockRequest,
        
        /// <remarks/>
        sortResultsRequest,
        
        /// <remarks/>
        lockRecordsRequest,
        
        /// <remarks/>
        unlockRecordsRequest,
        
        /// <remarks/>
        mergeRecordsRequest,
        
        /// <remarks/>
        searchUserInfoRequest,
        
        /// <remarks/>
        batchHoldingsRequest,
        
        /// <remarks/>
        insertCitedRecordRequest,

        /// <remarks/>
        activeLocksRequest,

        /// <remarks/>
        showIRRequest,

        /// <remarks/>
        activeLocksUnlockRequest,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum NEWSIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("me:")]
        me,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sd:")]
        sd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ed:")]
        ed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rn:")]
        rn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rcnt:")]
        rcnt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ca:")]
        ca,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum NEWSSearchScreenIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("me:")]
        me,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sd:")]
        sd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ed:")]
        ed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ca:")]
        ca,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum NEWSSortKey {
        
        /// <remarks/>
        Date,
        
        /// <remarks/>
        NCategory,
        
        /// <remarks/>
        NTitle,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum MCSCATIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no:")]
        no,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd:")]
        cd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nd:")]
        nd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pd:")]
        pd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("td:")]
        td,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("au:")]
        au,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn:")]
        pn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn:")]
        cn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sc:")]
        sc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn:")]
        bn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in:")]
        @in,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mn:")]
        mn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ba:")]
        ba,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("st:")]
        st,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("la:")]
        la,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("yr:")]
        yr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mt:")]
        mt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("qc:")]
        qc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc:")]
        lc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dn:")]
        dn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("os:")]
        os,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ka:")]
        ka,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("kw:")]
        kw,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum MCSCATSortKey {
        
        /// <remarks/>
        authorKey,
        
        /// <remarks/>
        titleKey,
        
        /// <remarks/>
        dateKey,
        
        /// <remarks/>
        Score,
        
        /// <remarks/>
        VernacularBriefListsKey,
        
        /// <remarks/>
        VernacularTruncListsKey,
        
        /// <remarks/>
        VernacularBriefOrTruncListsKey,
        
        /// <remarks/>
        BriefListsKey,
        
        /// <remarks/>
        TruncListsKey,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum ResponseType {
        
        /// <remarks/>
        actionResponse,
        
        /// <remarks/>
        AuthControlSingleHeadingResponse,
        
        /// <remarks/>
        browseResponse,
        
        /// <remarks/>
        byStatusResponse,
        
        /// <remarks/>
        cancelResponse,
        
        /// <remarks/>
        constantDataResponse,
        
        /// <remarks/>
        contactSupportResponse,
        
        /// <remarks/>
        displayHoldingsResponse,
        
        /// <remarks/>
        logoffResponse,
        
        /// <remarks/>
        logonResponse,
        
        /// <remarks/>
        newRecordESIResponse,
        
        /// <remarks/>
        searchResponse,
        
        /// <remarks/>
        badResponse,
        
        /// <remarks/>
        setExportStatResponse,
        
        /// <remarks/>
        importRecordsResponse,
        
        /// <remarks/>
        refreshSessionResponse,
        
        /// <remarks/>
        switchToLongTermLockResponse,
        
        /// <remarks/>
        lockRecordsResponse,
        
        /// <remarks/>
        unlockRecordsResponse,
        
        /// <remarks/>
        mergeRecordsResponse,
        
        /// <remarks/>
        searchUserInfoResponse,
        
        /// <remarks/>
        batchHoldingsResponse,
        
        /// <remarks/>
        insertCitedRecordResponse,

        /// <remarks/>
        activeLocksResponse,

        /// <remarks/>
        activeLocksUnlockResponse,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum action {

        /// <remarks/>
        add,
        
        /// <remarks/>
        controlAll,
        
        /// <remarks/>
        delete,
        
        /// <remarks/>
        deleteHoldings,
        
        /// <remarks/>
        export,
        
        /// <remarks/>
        localEdit,
        
        /// <remarks/>
        @lock,
        
        /// <remarks/>
        lockMaster,
        
        /// <remarks/>
        produce,
        
        /// <remarks/>
        produceNew,
        
        /// <remarks/>
        replace,
        
        /// <remarks/>
        replaceAndSetHoldings,
        
        /// <remarks/>
        reportError,
        
        /// <remarks/>
        save,
        
        /// <remarks/>
        saveimport,
        
        /// <remarks/>
        setAsDefaultCD,
        
        /// <remarks/>
        setHoldings,
        
        /// <remarks/>
        unlock,
        
        /// <remarks/>
        unlockMaster,
        
        /// <remarks/>
        validate,
        
        /// <remarks/>
        submitForReview,
        
        /// <remarks/>
        recallReview,
        
        /// <remarks/>
        moveIR,

        /// <remarks/>
        produceAndAddIR,

        /// <remarks/>
        produceNewAndAddIR,

        /// <remarks/>
        addAndAddIR,

        /// <remarks/>
        setHoldingsAndAddIR,

        /// <remarks/>
        replaceUpdateAndAddIR,

        /// <remarks/>
        deleteAllIRs,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum actionStatusEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Delete HoldingsCompleted")]
        DeleteHoldingsCompleted,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Delete HoldingsFailed")]
        DeleteHoldingsFailed,
        
        /// <remarks/>
        ExportCompleted,
        
        /// <remarks/>
        ExportFailed,
        
        /// <remarks/>
        LabelCompleted,
        
        /// <remarks/>
        LabelFailed,
        
        /// <remarks/>
        ProduceCompleted,
        
        /// <remarks/>
        ProduceFailed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Update HoldingsCompleted")]
        UpdateHoldingsCompleted,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Update HoldingsFailed")]
        UpdateHoldingsFailed,
        
        /// <remarks/>
        ValidateCompleted,
        
        /// <remarks/>
        ValidateFailed,
        
        /// <remarks/>
        LabelReady,
        
        /// <remarks/>
        ExportReady,
        
        /// <remarks/>
        AddFailed,
        
        /// <remarks/>
        AddCompleted,
        
        /// <remarks/>
        AddReady,
        
        /// <remarks/>
        ReplaceFailed,
        
        /// <remarks/>
        ReplaceCompleted,
        
        /// <remarks/>
        ReplaceReady,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/BibCD/Schema.xsd", IncludeInSchema=false)]
    public enum ItemsChoiceType6 {
        
        /// <remarks/>
        s0,
        
        /// <remarks/>
        s1,
        
        /// <remarks/>
        s2,
        
        /// <remarks/>
        s3,
        
        /// <remarks/>
        s4,
        
        /// <remarks/>
        s5,
        
        /// <remarks/>
        s6,
        
        /// <remarks/>
        s7,
        
        /// <remarks/>
        s8,
        
        /// <remarks/>
        s9,
        
        /// <remarks/>
        sa,
        
        /// <remarks/>
        sb,
        
        /// <remarks/>
        sc,
        
        /// <remarks/>
        sd,
        
        /// <remarks/>
        se,
        
        /// <remarks/>
        sf,
        
        /// <remarks/>
        sg,
        
        /// <remarks/>
        sh,
        
        /// <remarks/>
        si,
        
        /// <remarks/>
        sj,
        
        /// <remarks/>
        sk,
        
        /// <remarks/>
        sl,
        
        /// <remarks/>
        sm,
        
        /// <remarks/>
        sn,
        
        /// <remarks/>
        so,
        
        /// <remarks/>
        sp,
        
        /// <remarks/>
        sq,
        
        /// <remarks/>
        sr,
        
        /// <remarks/>
        ss,
        
        /// <remarks/>
        st,
        
        /// <remarks/>
        su,
        
        /// <remarks/>
        sv,
        
        /// <remarks/>
        sw,
        
        /// <remarks/>
        sx,
        
        /// <remarks/>
        sy,
        
        /// <remarks/>
        sz,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/BibCD/Schema.xsd", IncludeInSchema=false)]
    public enum ItemsChoiceType7 {
        
        /// <remarks/>
        c001,
        
        /// <remarks/>
        c002,
        
        /// <remarks/>
        c003,
        
        /// <remarks/>
        c004,
        
        /// <remarks/>
        c005,
        
        /// <remarks/>
        c006,
        
        /// <remarks/>
        c007,
        
        /// <remarks/>
        c008,
        
        /// <remarks/>
        c009,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Auth/Schema.xsd", IncludeInSchema=false)]
    public enum ItemsChoiceType9 {
        
        /// <remarks/>
        s0,
        
        /// <remarks/>
        s1,
        
        /// <remarks/>
        s2,
        
        /// <remarks/>
        s3,
        
        /// <remarks/>
        s4,
        
        /// <remarks/>
        s5,
        
        /// <remarks/>
        s6,
        
        /// <remarks/>
        s7,
        
        /// <remarks/>
        s8,
        
        /// <remarks/>
        s9,
        
        /// <remarks/>
        sa,
        
        /// <remarks/>
        sb,
        
        /// <remarks/>
        sc,
        
        /// <remarks/>
        sd,
        
        /// <remarks/>
        se,
        
        /// <remarks/>
        sf,
        
        /// <remarks/>
        sg,
        
        /// <remarks/>
        sh,
        
        /// <remarks/>
        si,
        
        /// <remarks/>
        sj,
        
        /// <remarks/>
        sk,
        
        /// <remarks/>
        sl,
        
        /// <remarks/>
        sm,
        
        /// <remarks/>
        sn,
        
        /// <remarks/>
        so,
        
        /// <remarks/>
        sp,
        
        /// <remarks/>
        sq,
        
        /// <remarks/>
        sr,
        
        /// <remarks/>
        ss,
        
        /// <remarks/>
        st,
        
        /// <remarks/>
        su,
        
        /// <remarks/>
        sv,
        
        /// <remarks/>
        sw,
        
        /// <remarks/>
        sx,
        
        /// <remarks/>
        sy,
        
        /// <remarks/>
        sz,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Auth/Schema.xsd", IncludeInSchema=false)]
    public enum ItemsChoiceType8 {
        
        /// <remarks/>
        c001,
        
        /// <remarks/>
        c002,
        
        /// <remarks/>
        c004,
        
        /// <remarks/>
        c005,
        
        /// <remarks/>
        c008,
        
        /// <remarks/>
        c009,
    }
}
