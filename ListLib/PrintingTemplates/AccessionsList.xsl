<?xml version="1.0" encoding="utf-8"?>
<!-- Print page of the accessions list (FinalActions.PrintAccessionsList): Accessions_List_Set/@recfont,
     @recsize, one Record element a record (CatRecord.AppendXMLAccessionNodes): CallNumber, Author, Title,
     ControlNumber and its Accession elements. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/Accessions_List_Set">
    <html>
      <head>
        <title>Accessions List</title>
        <style type="text/css">
          body, td, th { font-family: '<xsl:value-of select="@recfont"/>'; font-size: <xsl:value-of select="@recsize"/>pt; }
          td, th { padding: 1px 8px 1px 0; vertical-align: top; text-align: left; }
        </style>
      </head>
      <body>
        <h3>Accessions List</h3>
        <table cellspacing="0">
          <tr><th>Call Number</th><th>Author</th><th>Title</th><th>Control Number</th><th>Accession</th></tr>
          <xsl:for-each select="Record">
            <tr>
              <td><xsl:value-of select="CallNumber"/></td>
              <td><xsl:value-of select="Author"/></td>
              <td><xsl:value-of select="Title"/></td>
              <td><xsl:value-of select="ControlNumber"/></td>
              <td><xsl:for-each select="Accession"><xsl:value-of select="."/><br/></xsl:for-each></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
