<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the Telerik UI for WinForms library (not served by any registry): plainest XHTML table to XSL-FO transform for the PDF export. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:fo="http://www.w3.org/1999/XSL/Format" xmlns:h="http://www.w3.org/1999/xhtml" exclude-result-prefixes="h">
  <xsl:param name="page-width" select="'210mm'"/>
  <xsl:param name="page-height" select="'297mm'"/>
  <xsl:param name="page-margin-top" select="'10mm'"/>
  <xsl:param name="page-margin-bottom" select="'10mm'"/>
  <xsl:param name="page-margin-left" select="'10mm'"/>
  <xsl:param name="page-margin-right" select="'10mm'"/>
  <xsl:template match="/">
    <fo:root>
      <fo:layout-master-set>
        <fo:simple-page-master master-name="page" page-width="{$page-width}" page-height="{$page-height}" margin-top="{$page-margin-top}" margin-bottom="{$page-margin-bottom}" margin-left="{$page-margin-left}" margin-right="{$page-margin-right}">
          <fo:region-body/>
        </fo:simple-page-master>
      </fo:layout-master-set>
      <fo:page-sequence master-reference="page">
        <fo:flow flow-name="xsl-region-body">
          <fo:block><xsl:value-of select="//h:title"/></fo:block>
          <xsl:apply-templates select="//h:table"/>
        </fo:flow>
      </fo:page-sequence>
    </fo:root>
  </xsl:template>
  <xsl:template match="h:table">
    <fo:table>
      <fo:table-body>
        <xsl:apply-templates select="h:tr"/>
      </fo:table-body>
    </fo:table>
  </xsl:template>
  <xsl:template match="h:tr">
    <fo:table-row>
      <xsl:apply-templates select="h:td|h:th"/>
    </fo:table-row>
  </xsl:template>
  <xsl:template match="h:td|h:th">
    <fo:table-cell>
      <fo:block><xsl:value-of select="."/></fo:block>
    </fo:table-cell>
  </xsl:template>
</xsl:stylesheet>
