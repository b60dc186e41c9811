<?xml version="1.0" encoding="utf-8"?>
<!-- Puts the children of every element of a host map into the order of its schema type's content
     model, which the ReorderContext reads from the schema cache: the elements of each particle in
     turn (sorted by the type's SortByAttribute where it has one), then, in document order, the
     children that no particle names (and all children past a choice or wildcard particle). -->
<xsl:stylesheet version="1.0"
                xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:ro="http://schemas.elnerex.com/Denali/Reorder/2009"
                exclude-result-prefixes="ro">

  <xsl:output method="xml" encoding="utf-8"/>

  <xsl:template match="/">
    <xsl:apply-templates select="node()" mode="ro:copy"/>
  </xsl:template>

  <xsl:template match="node()" mode="ro:copy">
    <xsl:copy-of select="."/>
  </xsl:template>

  <xsl:template match="*" mode="ro:copy">
    <xsl:copy>
      <xsl:copy-of select="@*"/>
      <xsl:choose>
        <xsl:when test="*">
          <xsl:call-template name="ro:Particles"/>
        </xsl:when>
        <xsl:otherwise>
          <xsl:copy-of select="node()"/>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:copy>
  </xsl:template>

  <!-- The children of the context element from the particle after $last on; $done lists the
       names already written as "|{namespace}name|". -->
  <xsl:template name="ro:Particles">
    <xsl:param name="last" select="''"/>
    <xsl:param name="lastNS" select="''"/>
    <xsl:param name="done" select="'|'"/>
    <xsl:variable name="name" select="ro:GetNextElementName(., $last, $lastNS)"/>
    <xsl:variable name="ns" select="ro:GetNextElementNamespace(., $last, $lastNS)"/>
    <xsl:variable name="key" select="concat('{', $ns, '}', $name, '|')"/>
    <xsl:choose>
      <xsl:when test="$name != '' and not(contains($done, concat('|', $key)))">
        <xsl:apply-templates select="*[local-name() = $name and namespace-uri() = $ns]" mode="ro:copy">
          <xsl:sort select="ro:GetSortByValue(.., ., $name, $ns)" data-type="number"/>
        </xsl:apply-templates>
        <xsl:call-template name="ro:Particles">
          <xsl:with-param name="last" select="$name"/>
          <xsl:with-param name="lastNS" select="$ns"/>
          <xsl:with-param name="done" select="concat($done, $key)"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise>
        <xsl:apply-templates select="*[not(contains($done, concat('|{', namespace-uri(), '}', local-name(), '|')))]" mode="ro:copy"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
