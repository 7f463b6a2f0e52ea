// Replaces the Ajax.NET library that the pages were written against: a small own implementation of
// the members they use (Utility.RegisterTypeForAjax, [AjaxMethod], HttpSessionStateRequirement) and
// of the ajax/*.ashx handler that serves its client runtime, the per-class proxies and the calls.
// Client: Class.Method(a1, ..., aN, callback) posts the arguments as a JSON array;
// callback(res) gets res.value (the return value) or res.error (the exception's message).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Ajax
{
    public enum HttpSessionStateRequirement { None, Read, ReadWrite }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public AjaxMethodAttribute() : this(HttpSessionStateRequirement.None) { }

        public AjaxMethodAttribute(HttpSessionStateRequirement requireSessionState)
        {
            RequireSessionState = requireSessionState;
        }

        public HttpSessionStateRequirement RequireSessionState { get; private set; }
    }

    public static class Utility
    {
        /// <summary>Adds to the current page the client runtime and the proxy of the type's [AjaxMethod]s.</summary>
        public static void RegisterTypeForAjax(Type type)
        {
            Page page = (Page)HttpContext.Current.Handler;
            page.ClientScript.RegisterClientScriptInclude(typeof(Utility), "common", page.ResolveUrl("~/ajax/common.ashx"));
            page.ClientScript.RegisterClientScriptInclude(typeof(Utility), type.FullName,
                page.ResolveUrl("~/ajax/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx"));
        }
    }

    /// <summary>Registered for ajax/*.ashx: common.ashx is the runtime, Type,Assembly.ashx the proxy
    /// (GET) or a call of one of its methods (POST with ?method=Name).</summary>
    public class AjaxHandlerFactory : IHttpHandlerFactory
    {
        /// <summary>
        /// The runtime opens every request asynchronously, so a call without a callback returns
        /// nothing, unlike Ajax.NET, where leaving out the callback makes a synchronous call that
        /// returns the response object.
        /// </summary>
        const string ClientRuntime =
@"var AjaxRuntime = {
  invoke: function (url, method, count, args) {
    var params = Array.prototype.slice.call(args, 0, count), callback = args[count];
    var xhr = new XMLHttpRequest();
    xhr.open('POST', url + '?method=' + encodeURIComponent(method), true);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.onreadystatechange = function () {
      if (xhr.readyState != 4) return;
      var res;
      try { res = JSON.parse(xhr.responseText); } catch (e) { res = { error: 'HTTP ' + xhr.status }; }
      if (typeof callback == 'function') callback(res);
    };
    xhr.send(JSON.stringify(params));
  }
};";

        public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
        {
            string name = Path.GetFileNameWithoutExtension(context.Request.FilePath);
            if (name == "common")
                return new ScriptHandler(ClientRuntime);
            Type type = Type.GetType(name, true);
            string methodName = context.Request.QueryString["method"];
            if (methodName == null)
                return new ScriptHandler(Proxy(type, context.Request.FilePath));
            MethodInfo method = AjaxMethods(type).FirstOrDefault(m => m.Name == methodName);
            if (method == null)
                throw new HttpException(404, "No AjaxMethod " + methodName);
            switch (method.GetCustomAttribute<AjaxMethodAttribute>().RequireSessionState)
            {
                case HttpSessionStateRequirement.Read: return new ReadOnlySessionMethodHandler(type, method);
                case HttpSessionStateRequirement.ReadWrite: return new SessionMethodHandler(type, method);
                default: return new MethodHandler(type, method);
            }
        }

        public void ReleaseHandler(IHttpHandler handler) { }

        static IEnumerable<MethodInfo> AjaxMethods(Type type)
        {
            return type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.GetCustomAttribute<AjaxMethodAttribute>() != null);
        }

        static string Proxy(Type type, string url)
        {
            var js = new StringBuilder("var " + type.FullName + " = {");
            string separator = "\n";
            foreach (MethodInfo method in AjaxMethods(type))
            {
                js.AppendFormat("{0}  {1}: function () {{ return AjaxRuntime.invoke('{2}', '{1}', {3}, arguments); }}",
                    separator, method.Name, HttpUtility.JavaScriptStringEncode(url), method.GetParameters().Length);
                separator = ",\n";
            }
            return js.Append("\n};\n").ToString();
        }
    }

    class ScriptHandler : IHttpHandler
    {
        readonly string script;

        public ScriptHandler(string script) { this.script = script; }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "application/x-javascript";
            context.Response.Write(script);
        }
    }

    class MethodHandler : IHttpHandler
    {
        readonly Type type;
        readonly MethodInfo method;

        public MethodHandler(Type type, MethodInfo method)
        {
            this.type = type;
            this.method = method;
        }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            var serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            var response = new Dictionary<string, object>();
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                object[] args = serializer.Deserialize<object[]>(body) ?? new object[0];
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                    values[i] = ConvertTo(i < args.Length ? args[i] : null, parameters[i].ParameterType);
                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                response["value"] = method.Invoke(target, values);
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                response["error"] = e.Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(serializer.Serialize(response));
        }

        static object ConvertTo(object value, Type type)
        {
            if (type.IsArray)
            {
                IList items = value as IList ?? new object[0];
                Array array = Array.CreateInstance(type.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++)
                    array.SetValue(ConvertTo(items[i], type.GetElementType()), i);
                return array;
            }
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    class ReadOnlySessionMethodHandler : MethodHandler, IReadOnlySessionState
    {
        public ReadOnlySessionMethodHandler(Type type, MethodInfo method) : base(type, method) { }
    }

    class SessionMethodHandler : MethodHandler, IRequiresSessionState
    {
        public SessionMethodHandler(Type type, MethodInfo method) : base(type, method) { }
    }
}
