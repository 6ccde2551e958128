<?xml version="1.0" encoding="utf-8"?>
<!-- Print layout of a fix (Fixer: File > Print). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/Fix">
    <html>
      <head><title>Fix <xsl:value-of select="@Title"/></title></head>
      <body>
        <h1>Fix: <xsl:value-of select="@Title"/></h1>
        <table>
          <tr><th align="left">Applikation</th><td><xsl:value-of select="@Appl"/></td></tr>
          <tr><th align="left">Status</th><td><xsl:value-of select="@FixStat"/></td></tr>
          <tr><th align="left">Release</th><td><xsl:value-of select="@ProbRel"/></td></tr>
          <tr><th align="left">Zugewiesen</th><td><xsl:value-of select="@Assignd"/></td></tr>
          <tr><th align="left">Eröffnet</th><td><xsl:value-of select="@DateTime"/></td></tr>
          <tr><th align="left">Behoben</th><td><xsl:value-of select="@DateTimeFix"/></td></tr>
        </table>
        <h2>Fehlerberichte</h2>
        <ul><xsl:for-each select="RefProbRep"><li><xsl:value-of select="@Title"/> (<xsl:value-of select="@RefUID"/>)</li></xsl:for-each></ul>
        <h2>Beschreibung</h2>
        <p><xsl:value-of select="Desc"/></p>
        <h2>Testanforderungen</h2>
        <p><xsl:value-of select="TestReq"/></p>
        <h2>Abhängigkeiten</h2>
        <p><xsl:value-of select="InterRel"/></p>
        <h2>Quelldateien</h2>
        <table>
          <tr><th>Name</th><th>Pfad</th><th>Release</th><th>Datum</th><th>Server</th></tr>
          <xsl:for-each select="FixLst/FixEntry">
            <tr><td><xsl:value-of select="@Name"/></td><td><xsl:value-of select="@Path"/></td><td><xsl:value-of select="@Rel"/></td><td><xsl:value-of select="@DateTime"/></td><td><xsl:value-of select="@SrcSrv"/></td></tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
