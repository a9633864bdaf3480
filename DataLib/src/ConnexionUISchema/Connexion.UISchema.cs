namespace ConnexionUISchema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHDBSAVESearchScreenIndex {
        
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
        [System.Xml.Serialization.XmlEnumAttribute("ge:")]
        ge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gg:")]
        gg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sj:")]
        sj,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sb:")]
        sb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ud:")]
        ud,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs=")]
        cs,
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHDBSAVESortKey {
        
        /// <remarks/>
        mainentry,
        
        /// <remarks/>
        corpauth,
        
        /// <remarks/>
        persauth,
        
        /// <remarks/>
        confauth,
        
        /// <remarks/>
        scores,
        
        /// <remarks/>
        lccnkey,
        
        /// <remarks/>
        arnkey,
        
        /// <remarks/>
        AuthDate,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHDBSearchScreenIndex {
        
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
        [System.Xml.Serialization.XmlEnumAttribute("ge:")]
        ge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gg:")]
        gg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sj:")]
        sj,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("sb:")]
        sb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn:")]
        bn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("in:")]
        @in,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nw:")]
        nw,
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHDBSortKey {
        
        /// <remarks/>
        mainentry,
        
        /// <remarks/>
        corpauth,
        
        /// <remarks/>
        persauth,
        
        /// <remarks/>
        confauth,
        
        /// <remarks/>
        scores,
        
        /// <remarks/>
        lccnkey,
        
        /// <remarks/>
        arnkey,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum CORCAUTHDBbrowseIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn=")]
        pn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rpn=")]
        rpn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xpn=")]
        xpn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("co=")]
        co,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rco=")]
        rco,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xco=")]
        xco,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn=")]
        cn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rcn=")]
        rcn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xcn=")]
        xcn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti=")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rti=")]
        rti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xti=")]
        xti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su=")]
        su,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rsu=")]
        rsu,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xsu=")]
        xsu,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ge=")]
        ge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rge=")]
        rge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xge=")]
        xge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gg=")]
        gg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rgg=")]
        rgg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xgg=")]
        xgg,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ju=")]
        ju,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rju=")]
        rju,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xju=")]
        xju,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc=")]
        lc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rlc=")]
        rlc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xlc=")]
        xlc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("re=")]
        re,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sb=")]
        sb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rsb=")]
        rsb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xsb=")]
        xsb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nw=")]
        nw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rnw=")]
        rnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xnw=")]
        xnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rlnp=")]
        rlnp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xlnp=")]
        xlnp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sj=")]
        sj,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rsj=")]
        rsj,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xsj=")]
        xsj,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sp=")]
        sp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rsp=")]
        rsp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xsp=")]
        xsp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mi=")]
        mi,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rmi=")]
        rmi,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("xmi=")]
        xmi,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum ConnexionResultsFormat {
        
        /// <remarks/>
        full,
        
        /// <remarks/>
        brief,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum GeoHilightCode {
        
        /// <remarks/>
        cantSubdivide,
        
        /// <remarks/>
        subdividable,
        
        /// <remarks/>
        geoSubfield,
        
        /// <remarks/>
        splitByAGeo,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum FENNEBEXIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn:")]
        pn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn:")]
        cn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln:")]
        ln,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("an:")]
        an,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum FENNEBEXSortKey {
        
        /// <remarks/>
        mainentry,
        
        /// <remarks/>
        corpauth,
        
        /// <remarks/>
        persauth,
        
        /// <remarks/>
        confauth,
        
        /// <remarks/>
        scores,
        
        /// <remarks/>
        lccnkey,
        
        /// <remarks/>
        arnkey,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum ZENDATRAIndex {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ac=")]
        ac,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("am:")]
        am,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("am=")]
        am1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("au:")]
        au,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("au=")]
        au1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("auw=")]
        auw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn:")]
        bn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("bn=")]
        bn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ca:")]
        ca,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("cn:")]
        cn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cn=")]
        cn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cnw=")]
        cnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cp:")]
        cp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cp=")]
        cp1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cs=")]
        cs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("d2:")]
        d2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dd:")]
        dd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("de:")]
        de,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("de=")]
        de1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dl:")]
        dl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("dt=")]
        dt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gc:")]
        gc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("gc=")]
        gc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ge:")]
        ge,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ge=")]
        ge1,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("hp:")]
        hp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("hp=")]
        hp1,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("la:")]
        la,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc:")]
        lc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lc=")]
        lc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ld:")]
        ld,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lh:")]
        lh,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lh=")]
        lh1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lm:")]
        lm,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("lm=")]
        lm1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln:")]
        ln,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ln=")]
        ln1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mf:")]
        mf,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("mt:")]
        mt,
        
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
        [System.Xml.Serialization.XmlEnumAttribute("nc:")]
        nc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nc=")]
        nc1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ncw=")]
        ncw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("no:")]
        no,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nt:")]
        nt,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nu:")]
        nu,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("nu=")]
        nu1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pb:")]
        pb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pb=")]
        pb1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pd:")]
        pd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pl:")]
        pl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pl=")]
        pl1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn:")]
        pn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pn=")]
        pn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("pnw=")]
        pnw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rl:")]
        rl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rl=")]
        rl1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("rr:")]
        rr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("se:")]
        se,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("se=")]
        se1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sew=")]
        sew,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn:")]
        sn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sn=")]
        sn1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su:")]
        su,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("su=")]
        su1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("suw=")]
        suw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("sy:")]
        sy,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti:")]
        ti,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ti=")]
        ti1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tiw=")]
        tiw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tk:")]
        tk,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("tkw=")]
        tkw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ud:")]
        ud,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("up:")]
        up,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ut:")]
        ut,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ut=")]
        ut1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("utw=")]
        utw,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vn:")]
        vn,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("vp:")]
        vp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("yr:")]
        yr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("yy:")]
        yy,
        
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
        nn,
        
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum HPBSAVEIndex {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="ConnexionUISchemas", AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum ZENDATRASortKey {
        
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
}
