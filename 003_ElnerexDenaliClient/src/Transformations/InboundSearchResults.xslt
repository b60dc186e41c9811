<?xml version="1.0" encoding="utf-8"?>
<!-- The server's answer to a search over the documents of one space (an element with the space's
     SId holding, per searched document, the element with its Id and the objects found in it) to
     the host's list of results: per searched document that has hits, its id, name and the ids of
     the objects found. The SearchContext knows the documents searched in each space. -->
<xsl:stylesheet version="1.0"
                xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:sr="http://schemas.elnerex.com/Denali/InboundSearchResults/2006"
                xmlns:m="http://schemas.elnerex.com/Denali/Model/2005"
                exclude-result-prefixes="sr m">

  <xsl:output method="xml" omit-xml-declaration="yes" encoding="utf-8"/>

  <xsl:template match="/">
    <SearchResults>
      <xsl:for-each select="//*[@SId][not(ancestor::*[@SId])]">
        <xsl:if test="sr:SetSpaceId(number(@SId))">
          <xsl:call-template name="sr:Documents">
            <xsl:with-param name="spaceId" select="string(@SId)"/>
          </xsl:call-template>
        </xsl:if>
      </xsl:for-each>
    </SearchResults>
  </xsl:template>

  <!-- The searched documents of the current space, one per call of NextDocument. -->
  <xsl:template name="sr:Documents">
    <xsl:param name="spaceId"/>
    <xsl:if test="sr:NextDocument()">
      <xsl:variable name="documentId" select="sr:GetDocumentId()"/>
      <xsl:variable name="documentName" select="sr:GetDocumentName()"/>
      <xsl:variable name="hits" select="//*[@Id = $documentId or @m:Id = $documentId or @RootId = $documentId]//*[@m:Id][@m:Id != $documentId][not(@m:More)]"/>
      <xsl:if test="$hits">
        <Document Id="{$documentId}" Name="{$documentName}" SId="{$spaceId}">
          <xsl:for-each select="$hits">
            <Hit Id="{@m:Id}" Type="{local-name()}"/>
          </xsl:for-each>
        </Document>
      </xsl:if>
      <xsl:call-template name="sr:Documents">
        <xsl:with-param name="spaceId" select="$spaceId"/>
      </xsl:call-template>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
