<!-- Stand-in for Silverlight's XAML build step: the partial class named by x:Class, a field for each
     x:Name and InitializeComponent, which loads the XAML and sets the fields. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text" />
  <xsl:template match="/*">
    <xsl:variable name="class" select="substring-after(@x:Class, '.')" />
    <xsl:value-of select="concat('using System.Windows.Controls;&#10;using Telerik.Windows.Controls;&#10;namespace ', substring-before(@x:Class, '.'), ' {&#10;partial class ', $class, ' {&#10;')" />
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('internal ', local-name(), ' ', @x:Name, ';&#10;')" />
    </xsl:for-each>
    <xsl:value-of select="concat('public void InitializeComponent() {&#10;System.Windows.Application.LoadComponent(this, new System.Uri(&quot;/', substring-before(@x:Class, '.'), ';component/', $class, '.xaml&quot;, System.UriKind.Relative));&#10;')" />
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('this.', @x:Name, ' = (', local-name(), ')this.FindName(&quot;', @x:Name, '&quot;);&#10;')" />
    </xsl:for-each>
    <xsl:text>}}}&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
