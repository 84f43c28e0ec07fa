namespace CalveTec.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.1.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Generated settings class option does not need to be static.")]
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.MSInternal", "CA900:AvoidUnintentionalBindingRedirects", Justification = "Deemed to be Microsoft reviewed.")]
    internal partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
    }
}
