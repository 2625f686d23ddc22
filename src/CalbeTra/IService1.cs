/*
 * Declares a WCF REST contract with two GET operations that return JSON. Their arguments come from
 * the URI path or the query string. A serializable data type is declared alongside.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web.Script.Serialization;
using System.Data.Linq;
using System.Runtime.Serialization;
using System.ServiceModel.Activation;

namespace CalbeTra
{
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// The value is the path segment after GetData/. With the Wrapped body style, the JSON
        /// reply is wrapped in an object whose key is the operation's result name.
        /// </summary>
        [OperationContract]
        [WebGet(BodyStyle = WebMessageBodyStyle.Wrapped, RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetData/{value}")]
        string GetData(string value);

        /// <summary>
        /// WrappedRequest wraps only the request, so the reply is the bare JSON string. The three
        /// query-string parameters bind to the arguments by name.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "VerifyWithSMS?message={message}&circle={circle}&mobile={mobile}", BodyStyle = WebMessageBodyStyle.WrappedRequest, ResponseFormat = WebMessageFormat.Json)]
        string VerifyWithSMS(string message, string circle, string mobile);
    }

    /// <summary>
    /// Its fields start as true and "Hello " until a setter or deserialization replaces them.
    /// </summary>
    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }

    }
}
