<?xml version="1.0" encoding="utf-8"?>
<!-- Renders an SBML model as an HTML page: its name, compartments, species, parameters and
     reactions. Elements are matched by local name, so any SBML level and version will do. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:template match="/">
    <xsl:variable name="model" select="/*[local-name()='sbml']/*[local-name()='model']" />
    <xsl:variable name="title">
      <xsl:choose>
        <xsl:when test="$model/@name"><xsl:value-of select="$model/@name" /></xsl:when>
        <xsl:otherwise><xsl:value-of select="$model/@id" /></xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <html>
      <head><title><xsl:value-of select="$title" /></title></head>
      <body>
        <h1><xsl:value-of select="$title" /></h1>
        <p>Id: <xsl:value-of select="$model/@id" /></p>
        <h2>Compartments</h2>
        <table border="1">
          <tr><th>Id</th><th>Name</th><th>Size</th></tr>
          <xsl:for-each select="$model/*[local-name()='listOfCompartments']/*">
            <tr><td><xsl:value-of select="@id" /></td><td><xsl:value-of select="@name" /></td><td><xsl:value-of select="@size" /></td></tr>
          </xsl:for-each>
        </table>
        <h2>Species</h2>
        <table border="1">
          <tr><th>Id</th><th>Name</th><th>Compartment</th><th>Initial value</th></tr>
          <xsl:for-each select="$model/*[local-name()='listOfSpecies']/*">
            <tr><td><xsl:value-of select="@id" /></td><td><xsl:value-of select="@name" /></td><td><xsl:value-of select="@compartment" /></td><td><xsl:value-of select="@initialConcentration | @initialAmount" /></td></tr>
          </xsl:for-each>
        </table>
        <h2>Parameters</h2>
        <table border="1">
          <tr><th>Id</th><th>Name</th><th>Value</th></tr>
          <xsl:for-each select="$model/*[local-name()='listOfParameters']/*">
            <tr><td><xsl:value-of select="@id" /></td><td><xsl:value-of select="@name" /></td><td><xsl:value-of select="@value" /></td></tr>
          </xsl:for-each>
        </table>
        <h2>Reactions</h2>
        <table border="1">
          <tr><th>Id</th><th>Name</th><th>Reaction</th></tr>
          <xsl:for-each select="$model/*[local-name()='listOfReactions']/*">
            <tr>
              <td><xsl:value-of select="@id" /></td>
              <td><xsl:value-of select="@name" /></td>
              <td>
                <xsl:apply-templates select="*[local-name()='listOfReactants']" />
                <xsl:choose>
                  <xsl:when test="@reversible='false'"> -&gt; </xsl:when>
                  <xsl:otherwise> &lt;-&gt; </xsl:otherwise>
                </xsl:choose>
                <xsl:apply-templates select="*[local-name()='listOfProducts']" />
              </td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="*[local-name()='listOfReactants' or local-name()='listOfProducts']">
    <xsl:for-each select="*">
      <xsl:if test="@stoichiometry and @stoichiometry != '1'"><xsl:value-of select="@stoichiometry" /><xsl:text> </xsl:text></xsl:if>
      <xsl:value-of select="@species" />
      <xsl:if test="position() != last()"> + </xsl:if>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
