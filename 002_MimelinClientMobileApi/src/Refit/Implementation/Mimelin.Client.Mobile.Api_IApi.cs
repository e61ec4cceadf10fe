#pragma warning disable
namespace Refit.Implementation
{
    #pragma warning disable
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Mimelin.Client.Mobile.ApiRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated
    {
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Mimelin.Client.Mobile.ApiRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class MimelinClientMobileApiIApi
            : global::Mimelin.Client.Mobile.Api.IApi
        {
            /// <summary>
            /// Builds one request delegate per interface method from its Refit attributes.
            /// </summary>
            private readonly global::Refit.IRequestBuilder requestBuilder;
            
            public MimelinClientMobileApiIApi(
                global::System.Net.Http.HttpClient client,
                global::Refit.IRequestBuilder requestBuilder)
            {
                this.Client = client;
                this.requestBuilder = requestBuilder;
            }
            
            public global::System.Net.Http.HttpClient Client { get; }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.LoginResponseDto>> Login(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.LoginRequestDto login)
            {
                var arg_login_0 = login;
                // The method name and parameter types must match the interface exactly or the
                // builder cannot find the method.
                var ___func = requestBuilder.BuildRestResultFuncForMethod("Login", new global::System.Type[] { typeof(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.LoginRequestDto) });
                return (global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.LoginResponseDto>>)___func(this.Client, new object[] { arg_login_0! });
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.RefreshTokenResponseDto>> RefreshToken(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.RefreshTokenRequestDto requestDto)
            {
                var arg_requestDto_0 = requestDto;
                var ___func = requestBuilder.BuildRestResultFuncForMethod("RefreshToken", new global::System.Type[] { typeof(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.RefreshTokenRequestDto) });
                return (global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.RefreshTokenResponseDto>>)___func(this.Client, new object[] { arg_requestDto_0! });
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>> GetPageContent(global::System.String slug, global::System.String lang, global::System.String fields)
            {
                var arg_slug_0 = slug;
                var arg_lang_1 = lang;
                var arg_fields_2 = fields;
                var ___func = requestBuilder.BuildRestResultFuncForMethod("GetPageContent", new global::System.Type[] { typeof(global::System.String), typeof(global::System.String), typeof(global::System.String) });
                // Arguments go in declaration order; the builder maps them to slug, lang and
                // _fields by position.
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>>)___func(this.Client, new object[] { arg_slug_0!, arg_lang_1!, arg_fields_2! });
            }
            
            /// <inheritdoc />
            public global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>> GetPagePosts(global::System.String lang)
            {
                var arg_lang_0 = lang;
                var ___func = requestBuilder.BuildRestResultFuncForMethod("GetPagePosts", new global::System.Type[] { typeof(global::System.String) });
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>>)___func(this.Client, new object[] { arg_lang_0! });
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>> global::Mimelin.Client.Mobile.Api.IApi.GetPageContent(global::System.String slug, global::System.String lang, global::System.String fields)
            {
                var arg_slug_0 = slug;
                var arg_lang_1 = lang;
                var arg_fields_2 = fields;
                var ___func = requestBuilder.BuildRestResultFuncForMethod("GetPageContent", new global::System.Type[] { typeof(global::System.String), typeof(global::System.String), typeof(global::System.String) });
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>>)___func(this.Client, new object[] { arg_slug_0!, arg_lang_1!, arg_fields_2! });
            }
            
            /// <inheritdoc />
            global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>> global::Mimelin.Client.Mobile.Api.IApi.GetPagePosts(global::System.String lang)
            {
                var arg_lang_0 = lang;
                var ___func = requestBuilder.BuildRestResultFuncForMethod("GetPagePosts", new global::System.Type[] { typeof(global::System.String) });
                return (global::System.Threading.Tasks.Task<global::System.Collections.Generic.IEnumerable<global::Mimelin.Client.Mobile.Api.Dto.Response.Wordpress.WordpressPageResponseDto>>)___func(this.Client, new object[] { arg_lang_0! });
            }
            global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.LoginResponseDto>> global::Mimelin.Client.Mobile.Api.IApi.Login(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.LoginRequestDto login)
            {
                var arg_login_0 = login;
                var ___func = requestBuilder.BuildRestResultFuncForMethod("Login", new global::System.Type[] { typeof(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.LoginRequestDto) });
                return (global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.LoginResponseDto>>)___func(this.Client, new object[] { arg_login_0! });
            }
            global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.RefreshTokenResponseDto>> global::Mimelin.Client.Mobile.Api.IApi.RefreshToken(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.RefreshTokenRequestDto requestDto)
            {
                var arg_requestDto_0 = requestDto;
                var ___func = requestBuilder.BuildRestResultFuncForMethod("RefreshToken", new global::System.Type[] { typeof(global::Mimelin.Client.Mobile.Api.Dto.Request.Auth.RefreshTokenRequestDto) });
                return (global::System.Threading.Tasks.Task<global::Mimelin.Client.Mobile.Api.Dto.Shared.CommonResponseModel<global::Mimelin.Client.Mobile.Api.Dto.Response.Auth.RefreshTokenResponseDto>>)___func(this.Client, new object[] { arg_requestDto_0! });
            }
        }
    }
}
#pragma warning restore
#pragma warning restore
