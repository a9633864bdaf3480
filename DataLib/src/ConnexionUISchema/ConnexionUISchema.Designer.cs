namespace ConnexionUISchema {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="ConnexionUISchemas")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="ConnexionUISchemas", IsNullable=false)]
    public enum HPBbrowseIndex {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cweb.veltarix.org/CDF/Bib/Schema.xsd", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        v082,
        
        /// <remarks/>
        v092,
        
        /// <remarks/>
        v100,
        
        /// <remarks/>
        v110,
        
        /// <remarks/>
        v111,
        
        /// <remarks/>
        v130,
        
        /// <remarks/>
        v240,
        
        /// <remarks/>
        v245,
        
        /// <remarks/>
        v246,
        
        /// <remarks/>
        v600,
        
        /// <remarks/>
        v610,
        
        /// <remarks/>
        v611,
        
        /// <remarks/>
        v630,
        
        /// <remarks/>
        v650,
        
        /// <remarks/>
        v651,
        
        /// <remarks/>
        v655,
        
        /// <remarks/>
        v699,
        
        /// <remarks/>
        v700,
        
        /// <remarks/>
        v710,
        
        /// <remarks/>
        v711,
        
        /// <remarks/>
        v730,
        
        /// <remarks/>
        v740,
        
        /// <remarks/>
        v800,
        
        /// <remarks/>
        v810,
        
        /// <remarks/>
        v811,
        
        /// <remarks/>
        v830,
        
        /// <remarks/>
        v840,
        
        /// <remarks/>
        vSubfieldOnly,
    }
}
