namespace ConnexionUISchema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum localHoldingsLevel {
        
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
    public enum materialType {
        
        /// <remarks/>
        shs,

        /// <remarks/>
        mss,

        /// <remarks/>
        acp,

        /// <remarks/>
        mmc,

        /// <remarks/>
        bio,

        /// <remarks/>
        mcd,

        /// <remarks/>
        brl,

        /// <remarks/>
        mfc,

        /// <remarks/>
        cnp,

        /// <remarks/>
        mfl,

        /// <remarks/>
        elc,

        /// <remarks/>
        mic,

        /// <remarks/>
        fic,

        /// <remarks/>
        ngp,

        /// <remarks/>
        gpb,

        /// <remarks/>
        ejh,

        /// <remarks/>
        igp,

        /// <remarks/>
        pre,

        /// <remarks/>
        jau,

        /// <remarks/>
        pri,

        /// <remarks/>
        juv,

        /// <remarks/>
        sgp,

        /// <remarks/>
        lpt,

        /// <remarks/>
        deg,

        /// <remarks/>
        lgp,

        /// <remarks/>
        web,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("45s")]
        Item45s,
        
        /// <remarks/>
        msr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("78s")]
        Item78s,
        
        /// <remarks/>
        nsr,
        
        /// <remarks/>
        cas,
        
        /// <remarks/>
        rll,
        
        /// <remarks/>
        cda,
        
        /// <remarks/>
        rtr,
        
        /// <remarks/>
        dva,
        
        /// <remarks/>
        wxc,
        
        /// <remarks/>
        lps,
        
        /// <remarks/>
        wrr,
        
        /// <remarks/>
        mp3,
        
        /// <remarks/>
        ngr,
        
        /// <remarks/>
        oar,
        
        /// <remarks/>
        art,
        
        /// <remarks/>
        pal,
        
        /// <remarks/>
        anm,
        
        /// <remarks/>
        arc,
        
        /// <remarks/>
        pan,
        
        /// <remarks/>
        rep,
        
        /// <remarks/>
        pht,
        
        /// <remarks/>
        bta,
        
        /// <remarks/>
        pic,
        
        /// <remarks/>
        cht,
        
        /// <remarks/>
        pgr,
        
        /// <remarks/>
        dio,
        
        /// <remarks/>
        rbj,
        
        /// <remarks/>
        dvv,
        
        /// <remarks/>
        scm,
        
        /// <remarks/>
        mot,
        
        /// <remarks/>
        sld,
        
        /// <remarks/>
        flm,
        
        /// <remarks/>
        tch,
        
        /// <remarks/>
        crd,
        
        /// <remarks/>
        toy,
        
        /// <remarks/>
        gam,
        
        /// <remarks/>
        trn,
        
        /// <remarks/>
        grp,
        
        /// <remarks/>
        vhs,
        
        /// <remarks/>
        kit,
        
        /// <remarks/>
        vca,
        
        /// <remarks/>
        msl,
        
        /// <remarks/>
        vdc,
        
        /// <remarks/>
        mdl,
        
        /// <remarks/>
        vid,
        
        /// <remarks/>
        atl,
        
        /// <remarks/>
        mcm,
        
        /// <remarks/>
        cgl,
        
        /// <remarks/>
        mmp,
        
        /// <remarks/>
        egl,
        
        /// <remarks/>
        pgl,
        
        /// <remarks/>
        gsc,
        
        /// <remarks/>
        pcm,
        
        /// <remarks/>
        glb,
        
        /// <remarks/>
        rsi,
        
        /// <remarks/>
        mmu,
        
        /// <remarks/>
        pmu,
        
        /// <remarks/>
        @new,
        
        /// <remarks/>
        upd,
        
        /// <remarks/>
        per,
        
        /// <remarks/>
        upl,
        
        /// <remarks/>
        mse,
        
        /// <remarks/>
        upw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("312")]
        Item312,
        
        /// <remarks/>
        fnt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("514")]
        Item514,
        
        /// <remarks/>
        imm,
        
        /// <remarks/>
        bdt,
        
        /// <remarks/>
        ndt,
        
        /// <remarks/>
        cdc,
        
        /// <remarks/>
        oss,
        
        /// <remarks/>
        cgm,
        
        /// <remarks/>
        pgm,
        
        /// <remarks/>
        cig,
        
        /// <remarks/>
        snd,
        
        /// <remarks/>
        dct,
        
        /// <remarks/>
        blu,
        
        /// <remarks/>
        uma,
        
        /// <remarks/>
        nts,
        
        /// <remarks/>
        ats,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum microform {
        
        /// <remarks/>
        nm,
        
        /// <remarks/>
        mf,
        
        /// <remarks/>
        nmc,
        
        /// <remarks/>
        mic,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum networkContact {
        
        /// <remarks/>
        Amigos,
        
        /// <remarks/>
        BCR,
        
        /// <remarks/>
        FEDLINK,
        
        /// <remarks/>
        ILLINET,
        
        /// <remarks/>
        INCOLSA,
        
        /// <remarks/>
        MLC,
        
        /// <remarks/>
        MINITEX,
        
        /// <remarks/>
        MLNC,
        
        /// <remarks/>
        NEBASE,
        
        /// <remarks/>
        NELINET,
        
        /// <remarks/>
        Nylink,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("VELTARIX Asia Pacific")]
        VELTARIXAsiaPacific,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("VELTARIX CAPCON")]
        OCLCCAPCON,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("VELTARIX Canada")]
        VELTARIXCanada,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("VELTARIX Western")]
        VELTARIXWestern,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("VELTARIX PICA")]
        OCLCPICA,
        
        /// <remarks/>
        OHIONET,
        
        /// <remarks/>
        PALINET,
        
        /// <remarks/>
        SOLINET,
        
        /// <remarks/>
        WiLS,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum @operator {
        
        /// <remarks/>
        AND,
        
        /// <remarks/>
        OR,
        
        /// <remarks/>
        NOT,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum purpose {
        
        /// <remarks/>
        suggestion,
        
        /// <remarks/>
        problem,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum queryType {
        
        /// <remarks/>
        commandLine,
        
        /// <remarks/>
        keyword,
        
        /// <remarks/>
        numeric,
        
        /// <remarks/>
        derived,
        
        /// <remarks/>
        generic,
        
        /// <remarks/>
        seeAlso,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum recipient {
        
        /// <remarks/>
        veltarix,
        
        /// <remarks/>
        networks,
        
        /// <remarks/>
        freetext,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum searchType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn ")]
        bn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn ")]
        sn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln ")]
        ln,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mn:")]
        mn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("#")]
        Item,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd:")]
        cd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gn:")]
        gn,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum sortDirection {
        
        /// <remarks/>
        a,
        
        /// <remarks/>
        d,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum sourceStatus {
        
        /// <remarks/>
        Derived,
        
        /// <remarks/>
        Extracted,
        
        /// <remarks/>
        Imported,
        
        /// <remarks/>
        VELTARIX,
        
        /// <remarks/>
        Pathfinder,
        
        /// <remarks/>
        URLinPathfinder,
        
        /// <remarks/>
        Workform,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum statusCode {
        
        /// <remarks/>
        SUCCESS,
        
        /// <remarks/>
        BADMESSAGEFORMAT,
        
        /// <remarks/>
        COMMANDABORT,
        
        /// <remarks/>
        SYSTEMERROR,
        
        /// <remarks/>
        NOTAUTHORIZED,
        
        /// <remarks/>
        SYSTEMUNAVAILABLE,
        
        /// <remarks/>
        INTERNALERROR,
        
        /// <remarks/>
        INVALIDREQUESTDATA,
        
        /// <remarks/>
        INVALIDREQUESTEXECUTIONSTATE,
        
        /// <remarks/>
        INVALIDREQUEST,
        
        /// <remarks/>
        VALIDATIONERRORS,
        
        /// <remarks/>
        NOHITS,
        
        /// <remarks/>
        QUERYERROR,
        
        /// <remarks/>
        MANYHITS,
        
        /// <remarks/>
        TOOMANYHITS,
        
        /// <remarks/>
        NORECORDS,
        
        /// <remarks/>
        NEWTONLINkERROR,
        
        /// <remarks/>
        KEYWORDTRUNCATED,
        
        /// <remarks/>
        NEWTONQUEUEERROR,
        
        /// <remarks/>
        NOTLOCKED,
        
        /// <remarks/>
        LDRSEXIST,
        
        /// <remarks/>
        NOTFOUND,
        
        /// <remarks/>
        NOHOLDINGS,
        
        /// <remarks/>
        NOHITLIST,
        
        /// <remarks/>
        ALREADYLOCKED,
        
        /// <remarks/>
        LOCKEDBYANOTHER,
        
        /// <remarks/>
        LOCKERROR,
        
        /// <remarks/>
        LOCKERRORXREF,
        
        /// <remarks/>
        ALREADYEXISTS,
        
        /// <remarks/>
        FILEFULL,
        
        /// <remarks/>
        RECORDTOOLARGE,
        
        /// <remarks/>
        UNLOCKERROR,
        
        /// <remarks/>
        INVALIDINSTSYMBOL,
        
        /// <remarks/>
        REPLACEADDED,
        
        /// <remarks/>
        ALREADYLOGGEDON,
        
        /// <remarks/>
        INVALIDDATABASE,
        
        /// <remarks/>
        MARCCONVERSIONERRORS,
        
        /// <remarks/>
        INVALIDAUTHORIZATIONLEVEL,
        
        /// <remarks/>
        INVALIDSYSTEMID,
        
        /// <remarks/>
        NOTDOWNLOADING,
        
        /// <remarks/>
        ILLEGALAUTHORIZATIONCHANGE,
        
        /// <remarks/>
        UNKNOWNRESPONSESTATUS,
        
        /// <remarks/>
        LOCKNOTALLOWED,
        
        /// <remarks/>
        BADBIBRULES,
        
        /// <remarks/>
        FIELD880NOTALLOWED,
        
        /// <remarks/>
        RETRIEVENOTALLOWED,
        
        /// <remarks/>
        BADCDnAME,
        
        /// <remarks/>
        UNKNOWNCDNAME,
        
        /// <remarks/>
        UNKNOWNSAVEFILESLOTNUM,
        
        /// <remarks/>
        BADDISPLAYRECSPEC,
        
        /// <remarks/>
        TOOMANYFIELDS,
        
        /// <remarks/>
        INVALIDRECORDTOMERGE,
        
        /// <remarks/>
        INVALIDRECORDTORETAIN,
        
        /// <remarks/>
        MERGENOTAVAILABLE,
        
        /// <remarks/>
        BADSCANLABEL,
        
        /// <remarks/>
        BADSCANLABELANDTERM,
        
        /// <remarks/>
        BADSCANTYPE,
        
        /// <remarks/>
        BADSCANCONTINUETYPE,
        
        /// <remarks/>
        UNKNOWNCONTROLNUM,
        
        /// <remarks/>
        INVALIDCHARACTERSET,
        
        /// <remarks/>
        LINKFAILED,
        
        /// <remarks/>
        NOTALLOWEDONLOCKEDREC,
        
        /// <remarks/>
        ORIGINALRECORDREPLACED,
        
        /// <remarks/>
        ORIGINALRECORDMERGED,
        
        /// <remarks/>
        ARCHIVEDSAVENOTDELETED,
        
        /// <remarks/>
        INVALIDVALIDATIONTYPE,
        
        /// <remarks/>
        ALREADYARCHIVED,
        
        /// <remarks/>
        NOINACTIVITYTIMER,
        
        /// <remarks/>
        FILEDOESNTEXIST,
        
        /// <remarks/>
        FILEDOWNLOADERROR,
        
        /// <remarks/>
        NATIVESEARCHDBMISMATCH,
        
        /// <remarks/>
        UNKNOWNITEMNUM,
        
        /// <remarks/>
        NOTANAGENT,
        
        /// <remarks/>
        ERRORONDELETE,
        
        /// <remarks/>
        MAXCONNECTLOGOFF,
        
        /// <remarks/>
        MAXCONNECTCHARGE,
        
        /// <remarks/>
        DEDICATEDTCPIPLOGOFF,
        
        /// <remarks/>
        MASTERRECORDNOTMODIFIED,
        
        /// <remarks/>
        HOLDINGSALREADYSET,
        
        /// <remarks/>
        INGESTFAILED,
        
        /// <remarks/>
        INVALIDFILEUPLOADLOCATION,
        
        /// <remarks/>
        IRSEXIST,
        
        /// <remarks/>
        LHRSANDIRSEXIST,
        
        /// <remarks/>
        LASTIRDELETED,
        
        /// <remarks/>
        LBDSEXIST,
        
        /// <remarks/>
        IRSANDLBDSEXIST,
        
        /// <remarks/>
        LHRSANDLBDSEXIST,
        
        /// <remarks/>
        IRSANDLHRSANDLBDSEXIST,
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas")]
    public enum validationLevel {
        
        /// <remarks/>
        full,
        
        /// <remarks/>
        basic,
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        structure,
        
        /// <remarks/>
        batch,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum wcSearchFormat {
        
        /// <remarks/>
        bks,
        
        /// <remarks/>
        ser,
        
        /// <remarks/>
        vis,
        
        /// <remarks/>
        rec,
        
        /// <remarks/>
        com,
        
        /// <remarks/>
        map,
        
        /// <remarks/>
        sco,
        
        /// <remarks/>
        mix,
        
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
    public enum workflowStatus {
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Imported,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("In-process")]
        Inprocess,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("In-review")]
        Inreview,
        
        /// <remarks/>
        New,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Needs-DA-record")]
        NeedsDArecord,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DA-record-complete")]
        DArecordcomplete,
        
        /// <remarks/>
        Responded,
        
        /// <remarks/>
        Complete,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Attach-Files-in-process")]
        AttachFilesinprocess,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Attach-Files-completed")]
        AttachFilescompleted,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Attach-Files-failed")]
        AttachFilesfailed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum workflowStatusSearchScreen {
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Imported,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("In-process")]
        Inprocess,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("In-review")]
        Inreview,
        
        /// <remarks/>
        New,
        
        /// <remarks/>
        Responded,
        
        /// <remarks/>
        Complete,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Attach-Files-in-process")]
        AttachFilesinprocess,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Attach-Files-completed")]
        AttachFilescompleted,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Attach-Files-failed")]
        AttachFilesfailed,
    }
}
