<?xml version="1.0" encoding="utf-8"?>
<!-- The batch report page (BatchReport.Display): the batch rows of the local file (Batch_Schema: tblBatch, tblBatchSearch,
     tblBatchTran) as HTML, with the labels and title BatchReport.SetParameters adds under Parameters. A report shows its own
     rows, split as LocalFile.StartReport clears them: tblBatch by [Type] = TypeCriterion (S, T, E, L, H); tblBatchSearch for S;
     tblBatchTran by [Transaction] = TranCriterion (E, L), [ID] = 0 with a holdings action (H: the record-action run
     writes its NotSet row with ID 0 too), or neither Export nor Label (T). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:b="http://tempuri.org/Batch_Schema.xsd">
  <xsl:output method="html" encoding="utf-8" />
  <xsl:variable name="p" select="/b:Batch_Schema/b:Parameters" />
  <xsl:variable name="type" select="string($p/b:TypeCriterion)" />
  <xsl:variable name="sessions" select="/b:Batch_Schema/b:tblBatch[b:Type = $type]" />
  <xsl:variable name="searches" select="/b:Batch_Schema/b:tblBatchSearch[$type = 'S']" />
  <xsl:variable name="trans" select="/b:Batch_Schema/b:tblBatchTran[(($type = 'E' or $type = 'L') and b:Transaction = string($p/b:TranCriterion))
    or ($type = 'H' and b:ID = 0 and (b:Transaction = 'UpdateHoldings' or b:Transaction = 'DeleteHoldings')) or ($type = 'T' and b:Transaction != 'Export' and b:Transaction != 'Label')]" />
  <xsl:template match="/">
    <html>
      <head><title><xsl:value-of select="$p/b:ReportTitle" /></title></head>
      <body style="font-family: '{$p/b:FontName}'">
        <h2><xsl:value-of select="$p/b:ReportTitle" /></h2>
        <p><xsl:value-of select="$p/b:LocalFileLabel" /><xsl:text> </xsl:text><xsl:value-of select="$p/b:LocalFileName" /></p>
        <xsl:for-each select="$sessions">
          <p>
            <xsl:if test="$p/b:SessionIDLabel"><xsl:value-of select="$p/b:SessionIDLabel" /><xsl:text> </xsl:text><xsl:value-of select="b:Session_x0020_ID" /><br /></xsl:if>
            <xsl:value-of select="$p/b:StartTimeLabel" /><xsl:text> </xsl:text><xsl:value-of select="b:Start_x0020_Time" /><br />
            <xsl:if test="$p/b:DurationLabel"><xsl:value-of select="$p/b:DurationLabel" /><xsl:text> </xsl:text><xsl:value-of select="b:Session_x0020_Duration" /><br /></xsl:if>
            <xsl:if test="$p/b:BibExportsLabel"><xsl:value-of select="$p/b:BibExportsLabel" /><xsl:text> </xsl:text><xsl:value-of select="b:Bib_x0020_Exported" /><br /></xsl:if>
            <xsl:if test="$p/b:AuthExportsLabel"><xsl:value-of select="$p/b:AuthExportsLabel" /><xsl:text> </xsl:text><xsl:value-of select="b:Auth_x0020_Exported" /></xsl:if>
          </p>
        </xsl:for-each>
        <xsl:if test="$searches">
          <table border="1">
            <tr><th><xsl:value-of select="$p/b:SearchKeyLabel" /></th><th><xsl:value-of select="$p/b:TotalLabel" /></th>
              <th><xsl:value-of select="$p/b:LocalFileNumLabel" /></th><th><xsl:value-of select="$p/b:TitleLabel" /></th>
              <th><xsl:value-of select="$p/b:ErrorLabel" /></th></tr>
            <xsl:for-each select="$searches">
              <tr><td><xsl:value-of select="b:Search_x0020_Key" /></td><td><xsl:value-of select="b:Total_x0020_Records" /></td>
                <td><xsl:value-of select="b:ID" /></td><td><xsl:value-of select="b:Title" /></td><td><xsl:value-of select="b:Error" /></td></tr>
            </xsl:for-each>
          </table>
        </xsl:if>
        <xsl:if test="$trans">
          <table border="1">
            <tr><th><xsl:value-of select="$p/b:ControlNumLabel" /></th><th><xsl:value-of select="$p/b:TitleLabel" /></th>
              <xsl:if test="$p/b:TransactionLabel"><th><xsl:value-of select="$p/b:TransactionLabel" /></th></xsl:if><th><xsl:value-of select="$p/b:ErrorLabel" /></th></tr>
            <xsl:for-each select="$trans">
              <tr><td><xsl:value-of select="b:Control_x0020_Number" /></td><td><xsl:value-of select="b:Title" /></td>
                <xsl:if test="$p/b:TransactionLabel"><td><xsl:value-of select="b:Transaction" /></td></xsl:if><td><xsl:value-of select="b:Error" /></td></tr>
            </xsl:for-each>
          </table>
        </xsl:if>
        <xsl:if test="not($sessions or $searches or $trans)">
          <p><xsl:value-of select="$p/b:NoReport" /></p>
        </xsl:if>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
