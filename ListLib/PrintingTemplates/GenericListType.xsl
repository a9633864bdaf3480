<?xml version="1.0" encoding="utf-8"?>
<!-- Print page of a result list (ListBase.PrintList): List/@title, @recfont, @recsize, one
     Leftheader{n}/Rightheader{n} attribute per shown column, Row elements of Cell elements. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/List">
    <html>
      <head>
        <title><xsl:value-of select="@title"/></title>
        <style type="text/css">
          body, td, th { font-family: '<xsl:value-of select="@recfont"/>'; font-size: <xsl:value-of select="@recsize"/>pt; }
          th { border-bottom: 1px solid black; }
          td, th { padding: 1px 8px 1px 0; vertical-align: top; }
        </style>
      </head>
      <body>
        <h3><xsl:value-of select="@title"/></h3>
        <table cellspacing="0">
          <tr>
            <xsl:for-each select="@*[contains(name(), 'header')]">
              <xsl:sort select="substring-after(name(), 'header')" data-type="number"/>
              <th>
                <xsl:attribute name="align">
                  <xsl:choose>
                    <xsl:when test="starts-with(name(), 'Right')">right</xsl:when>
                    <xsl:otherwise>left</xsl:otherwise>
                  </xsl:choose>
                </xsl:attribute>
                <xsl:value-of select="."/>
              </th>
            </xsl:for-each>
          </tr>
          <xsl:for-each select="Row">
            <tr>
              <xsl:for-each select="Cell">
                <td align="{@align}"><xsl:copy-of select="node()"/></td>
              </xsl:for-each>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
