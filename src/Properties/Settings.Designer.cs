using System.Collections.Generic;

namespace ZalvoBex.Properties
{
	[global::System.Runtime.CompilerServices.CompilerGenerated]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
	internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

		public static Settings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("")]
		public string gw_ip
		{
			get => (string)this["gw_ip"];
			set => this["gw_ip"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("")]
		public string gw_user
		{
			get => (string)this["gw_user"];
			set => this["gw_user"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("")]
		public string gw_password
		{
			get => (string)this["gw_password"];
			set => this["gw_password"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		public List<string> number_cache
		{
			get => (List<string>)this["number_cache"];
			set => this["number_cache"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("True")]
		public bool number_cache_enabled
		{
			get => (bool)this["number_cache_enabled"];
			set => this["number_cache_enabled"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("1")]
		public int default_mode
		{
			get => (int)this["default_mode"];
			set => this["default_mode"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("500")]
		public int sendform_width
		{
			get => (int)this["sendform_width"];
			set => this["sendform_width"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("340")]
		public int sendform_height
		{
			get => (int)this["sendform_height"];
			set => this["sendform_height"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool sendform_maximized
		{
			get => (bool)this["sendform_maximized"];
			set => this["sendform_maximized"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("30")]
		public int log_remove_after_days
		{
			get => (int)this["log_remove_after_days"];
			set => this["log_remove_after_days"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("30")]
		public int message_remove_after_days
		{
			get => (int)this["message_remove_after_days"];
			set => this["message_remove_after_days"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("False")]
		public bool debug
		{
			get => (bool)this["debug"];
			set => this["debug"] = value;
		}

		[global::System.Configuration.UserScopedSetting]
		[global::System.Diagnostics.DebuggerNonUserCode]
		[global::System.Configuration.DefaultSettingValue("True")]
		public bool gw_use_ssl
		{
			get => (bool)this["gw_use_ssl"];
			set => this["gw_use_ssl"] = value;
		}
	}
}
