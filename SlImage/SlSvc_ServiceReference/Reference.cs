/*
 * These types define a contract for four remote operations and a WCF client that exposes each one
 * as an event-based call. The operations get the blob container URI, list blob names, save edit
 * text under a blob id and load edit text by blob id. Each XxxAsync method builds three delegates
 * on first use and hands them to ClientBase.InvokeAsync: the begin delegate unpacks arguments, the
 * end delegate packs the return value, and the completion callback raises XxxCompleted. The
 * explicit ISlSvc methods forward to base.Channel, which is the nested SlSvcClientChannel, and it
 * turns every Begin/End pair into BeginInvoke/EndInvoke keyed by the operation name.
 */
namespace SlImage.SlSvc_ServiceReference {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="SlSvc_ServiceReference.ISlSvc")]
    public interface ISlSvc {
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISlSvc/BlobContainerUri", ReplyAction="http://tempuri.org/ISlSvc/BlobContainerUriResponse")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginBlobContainerUri(System.AsyncCallback callback, object asyncState);
        
        /// <remarks/>
        string EndBlobContainerUri(System.IAsyncResult result);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISlSvc/BlobsInContainer", ReplyAction="http://tempuri.org/ISlSvc/BlobsInContainerResponse")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginBlobsInContainer(System.AsyncCallback callback, object asyncState);
        
        /// <remarks/>
        System.Collections.ObjectModel.ObservableCollection<string> EndBlobsInContainer(System.IAsyncResult result);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISlSvc/SaveEditing", ReplyAction="http://tempuri.org/ISlSvc/SaveEditingResponse")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginSaveEditing(string blobId, string xmlEditing, System.AsyncCallback callback, object asyncState);
        
        /// <remarks/>
        void EndSaveEditing(System.IAsyncResult result);
        
        /// <remarks/>
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ISlSvc/LoadEditing", ReplyAction="http://tempuri.org/ISlSvc/LoadEditingResponse")]
        [global::System.ServiceModel.XmlSerializerFormatAttribute()]
        System.IAsyncResult BeginLoadEditing(string blobId, System.AsyncCallback callback, object asyncState);
        
        /// <remarks/>
        string EndLoadEditing(System.IAsyncResult result);
    }
}
namespace SlImage.SlSvc_ServiceReference {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISlSvcChannel : SlImage.SlSvc_ServiceReference.ISlSvc, System.ServiceModel.IClientChannel {
    }
}

namespace SlImage.SlSvc_ServiceReference {
    using System.ServiceModel;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BlobContainerUriCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// This holds the array returned by OnEndBlobContainerUri; element 0 is the URI string.
        /// </summary>
        private object[] results;
        
        internal BlobContainerUriCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // The array is stored as given and read only through Result.
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // If the call was cancelled, this throws InvalidOperationException. If it failed,
                // it throws a TargetInvocationException wrapping Error. Result therefore returns a
                // value only for a successful call.
                base.RaiseExceptionIfNecessary();
                // This line is reached only on success, when results holds the single value packed
                // by the end delegate.
                return ((string)(this.results[0]));
            }
        }
    }
}

namespace SlImage.SlSvc_ServiceReference {
    using System.ServiceModel;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BlobsInContainerCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// This holds the array returned by OnEndBlobsInContainer; element 0 is the collection of
        /// names.
        /// </summary>
        private object[] results;
        
        internal BlobsInContainerCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Collections.ObjectModel.ObservableCollection<string> Result {
            get {
                // The same check as the other Result properties: a cancelled or failed call throws
                // here instead of returning a value.
                base.RaiseExceptionIfNecessary();
                // The collection is returned as it came from EndInvoke, so a caller that binds it,
                // as MainPage does for ItemsSource, sees later changes made to it.
                return ((System.Collections.ObjectModel.ObservableCollection<string>)(this.results[0]));
            }
        }
    }
}

namespace SlImage.SlSvc_ServiceReference {
    using System.ServiceModel;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class LoadEditingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// This holds the array returned by OnEndLoadEditing; element 0 is the loaded edit text.
        /// </summary>
        private object[] results;
        
        internal LoadEditingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // A failed load throws here, so a handler that reads Result without checking Error
                // passes the exception on.
                base.RaiseExceptionIfNecessary();
                // The value can be null or empty, and MainPage checks for both before using it.
                return ((string)(this.results[0]));
            }
        }
    }
}

namespace SlImage.SlSvc_ServiceReference {
    using System.ServiceModel;
    using System.ComponentModel;
    using System;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class SlSvcClient : System.ServiceModel.ClientBase<SlImage.SlSvc_ServiceReference.ISlSvc>, SlImage.SlSvc_ServiceReference.ISlSvc {
        
        /// <summary>
        /// Each operation has three delegates: begin, end and completion. They stay null until the
        /// matching XxxAsync method first runs, and are then reused by every later call on this
        /// client.
        /// </summary>
        private BeginOperationDelegate onBeginBlobContainerUriDelegate;
        
        private EndOperationDelegate onEndBlobContainerUriDelegate;

        /// <summary>
        /// InvokeAsync runs this through the caller's synchronization operation, so the Completed
        /// event is raised in the caller's context rather than on the thread that finished the
        /// call.
        /// </summary>
        private System.Threading.SendOrPostCallback onBlobContainerUriCompletedDelegate;
        
        private BeginOperationDelegate onBeginBlobsInContainerDelegate;
        
        private EndOperationDelegate onEndBlobsInContainerDelegate;

        private System.Threading.SendOrPostCallback onBlobsInContainerCompletedDelegate;
        
        /// <summary>
        /// These are the SaveEditing delegates. Only this operation and LoadEditing carry arguments
        /// through inValues.
        /// </summary>
        private BeginOperationDelegate onBeginSaveEditingDelegate;
        
        private EndOperationDelegate onEndSaveEditingDelegate;

        private System.Threading.SendOrPostCallback onSaveEditingCompletedDelegate;
        
        private BeginOperationDelegate onBeginLoadEditingDelegate;
        
        private EndOperationDelegate onEndLoadEditingDelegate;

        private System.Threading.SendOrPostCallback onLoadEditingCompletedDelegate;
        
        /// <summary>
        /// Open and Close use the same three-delegate pattern, but call ICommunicationObject
        /// instead of a service operation.
        /// </summary>
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;

        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;

        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        /// <remarks/>
        public SlSvcClient() {
        }
        
        /// <remarks/>
        public SlSvcClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SlSvcClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SlSvcClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SlSvcClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public System.Net.CookieContainer CookieContainer {
            get {
                // The cookie manager is looked up on the inner channel each time, so the answer
                // depends on the binding in use.
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    // With no HTTP cookie manager, the getter returns null, whereas the setter
                    // throws.
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    // A setter can only store a container when the binding supplies a cookie
                    // manager. Otherwise there is nowhere to keep the value.
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        /// <remarks/>
        public event System.EventHandler<BlobContainerUriCompletedEventArgs> BlobContainerUriCompleted;
        
        /// <remarks/>
        public event System.EventHandler<BlobsInContainerCompletedEventArgs> BlobsInContainerCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SaveEditingCompleted;
        
        /// <remarks/>
        public event System.EventHandler<LoadEditingCompletedEventArgs> LoadEditingCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        /// <summary>
        /// This method is implemented explicitly, so code reaches it only through an ISlSvc cast,
        /// as OnBeginBlobContainerUri does.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SlImage.SlSvc_ServiceReference.ISlSvc.BeginBlobContainerUri(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBlobContainerUri(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string SlImage.SlSvc_ServiceReference.ISlSvc.EndBlobContainerUri(System.IAsyncResult result) {
            return base.Channel.EndBlobContainerUri(result);
        }
        
        /// <summary>
        /// inValues is ignored because the operation takes no arguments; BlobContainerUriAsync
        /// passes null for it.
        /// </summary>
        private System.IAsyncResult OnBeginBlobContainerUri(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).BeginBlobContainerUri(callback, asyncState);
        }
        
        /// <summary>
        /// The return value is wrapped in a one-element array, so the event args can read it as
        /// results[0].
        /// </summary>
        private object[] OnEndBlobContainerUri(System.IAsyncResult result) {
            string retVal = ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).EndBlobContainerUri(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// With no handler attached, the result is dropped. state is the
        /// InvokeAsyncCompletedEventArgs that InvokeAsync passes to this callback.
        /// </summary>
        private void OnBlobContainerUriCompleted(object state) {
            if ((this.BlobContainerUriCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BlobContainerUriCompleted(this, new BlobContainerUriCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BlobContainerUriAsync() {
            // Calling with null userState leaves UserState empty in the completion args.
            this.BlobContainerUriAsync(null);
        }
        
        /// <remarks/>
        public void BlobContainerUriAsync(object userState) {
            // Each delegate is created only the first time, so repeated calls allocate no new
            // delegates.
            if ((this.onBeginBlobContainerUriDelegate == null)) {
                this.onBeginBlobContainerUriDelegate = new BeginOperationDelegate(this.OnBeginBlobContainerUri);
            }
            if ((this.onEndBlobContainerUriDelegate == null)) {
                this.onEndBlobContainerUriDelegate = new EndOperationDelegate(this.OnEndBlobContainerUri);
            }
            if ((this.onBlobContainerUriCompletedDelegate == null)) {
                this.onBlobContainerUriCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBlobContainerUriCompleted);
            }
            // There are no input values, so null stands in for the argument array.
            this.InvokeAsync(this.onBeginBlobContainerUriDelegate, null, this.onEndBlobContainerUriDelegate, this.onBlobContainerUriCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SlImage.SlSvc_ServiceReference.ISlSvc.BeginBlobsInContainer(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginBlobsInContainer(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<string> SlImage.SlSvc_ServiceReference.ISlSvc.EndBlobsInContainer(System.IAsyncResult result) {
            return base.Channel.EndBlobsInContainer(result);
        }
        
        /// <summary>
        /// This works like OnBeginBlobContainerUri: no arguments, so inValues goes unread.
        /// </summary>
        private System.IAsyncResult OnBeginBlobsInContainer(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).BeginBlobsInContainer(callback, asyncState);
        }
        
        /// <summary>
        /// The collection is packed as element 0 for BlobsInContainerCompletedEventArgs.Result to
        /// read.
        /// </summary>
        private object[] OnEndBlobsInContainer(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<string> retVal = ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).EndBlobsInContainer(result);
            return new object[] {
                    retVal};
        }
        
        /// <summary>
        /// Error, Cancelled and UserState are copied from InvokeAsync's args along with Results.
        /// </summary>
        private void OnBlobsInContainerCompleted(object state) {
            if ((this.BlobsInContainerCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.BlobsInContainerCompleted(this, new BlobsInContainerCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void BlobsInContainerAsync() {
            // A null userState is passed through to the completion args.
            this.BlobsInContainerAsync(null);
        }
        
        /// <remarks/>
        public void BlobsInContainerAsync(object userState) {
            if ((this.onBeginBlobsInContainerDelegate == null)) {
                this.onBeginBlobsInContainerDelegate = new BeginOperationDelegate(this.OnBeginBlobsInContainer);
            }
            if ((this.onEndBlobsInContainerDelegate == null)) {
                this.onEndBlobsInContainerDelegate = new EndOperationDelegate(this.OnEndBlobsInContainer);
            }
            if ((this.onBlobsInContainerCompletedDelegate == null)) {
                this.onBlobsInContainerCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnBlobsInContainerCompleted);
            }
            // Like the URI call, this passes null because the operation has no inputs.
            this.InvokeAsync(this.onBeginBlobsInContainerDelegate, null, this.onEndBlobsInContainerDelegate, this.onBlobsInContainerCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SlImage.SlSvc_ServiceReference.ISlSvc.BeginSaveEditing(string blobId, string xmlEditing, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveEditing(blobId, xmlEditing, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        void SlImage.SlSvc_ServiceReference.ISlSvc.EndSaveEditing(System.IAsyncResult result) {
            base.Channel.EndSaveEditing(result);
        }
        
        /// <summary>
        /// The arguments are unpacked in the order SaveEditingAsync packs them: index 0 is blobId
        /// and index 1 is xmlEditing.
        /// </summary>
        private System.IAsyncResult OnBeginSaveEditing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string blobId = ((string)(inValues[0]));
            string xmlEditing = ((string)(inValues[1]));
            return ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).BeginSaveEditing(blobId, xmlEditing, callback, asyncState);
        }
        
        /// <summary>
        /// SaveEditing returns nothing, so no result array is passed on.
        /// </summary>
        private object[] OnEndSaveEditing(System.IAsyncResult result) {
            ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).EndSaveEditing(result);
            return null;
        }
        
        private void OnSaveEditingCompleted(object state) {
            if ((this.SaveEditingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // With no result to carry, plain AsyncCompletedEventArgs is used, and a handler
                // learns of failure only through Error.
                this.SaveEditingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void SaveEditingAsync(string blobId, string xmlEditing) {
            // A null userState is passed through to the completion args.
            this.SaveEditingAsync(blobId, xmlEditing, null);
        }
        
        /// <remarks/>
        public void SaveEditingAsync(string blobId, string xmlEditing, object userState) {
            if ((this.onBeginSaveEditingDelegate == null)) {
                this.onBeginSaveEditingDelegate = new BeginOperationDelegate(this.OnBeginSaveEditing);
            }
            if ((this.onEndSaveEditingDelegate == null)) {
                this.onEndSaveEditingDelegate = new EndOperationDelegate(this.OnEndSaveEditing);
            }
            if ((this.onSaveEditingCompletedDelegate == null)) {
                this.onSaveEditingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveEditingCompleted);
            }
            // The order here must match the indexes read in OnBeginSaveEditing, or the two strings
            // would be swapped.
            this.InvokeAsync(this.onBeginSaveEditingDelegate, new object[] {
                        blobId,
                        xmlEditing}, this.onEndSaveEditingDelegate, this.onSaveEditingCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult SlImage.SlSvc_ServiceReference.ISlSvc.BeginLoadEditing(string blobId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginLoadEditing(blobId, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string SlImage.SlSvc_ServiceReference.ISlSvc.EndLoadEditing(System.IAsyncResult result) {
            return base.Channel.EndLoadEditing(result);
        }
        
        /// <summary>
        /// The single argument sits at index 0, as LoadEditingAsync packs it.
        /// </summary>
        private System.IAsyncResult OnBeginLoadEditing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string blobId = ((string)(inValues[0]));
            return ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).BeginLoadEditing(blobId, callback, asyncState);
        }
        
        private object[] OnEndLoadEditing(System.IAsyncResult result) {
            // The loaded text is packed as element 0 for LoadEditingCompletedEventArgs.Result.
            string retVal = ((SlImage.SlSvc_ServiceReference.ISlSvc)(this)).EndLoadEditing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnLoadEditingCompleted(object state) {
            if ((this.LoadEditingCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                // Unlike SaveEditing, the results array is passed on, because this operation
                // returns a value.
                this.LoadEditingCompleted(this, new LoadEditingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void LoadEditingAsync(string blobId) {
            // A null userState is passed through to the completion args.
            this.LoadEditingAsync(blobId, null);
        }
        
        /// <remarks/>
        public void LoadEditingAsync(string blobId, object userState) {
            if ((this.onBeginLoadEditingDelegate == null)) {
                this.onBeginLoadEditingDelegate = new BeginOperationDelegate(this.OnBeginLoadEditing);
            }
            if ((this.onEndLoadEditingDelegate == null)) {
                this.onEndLoadEditingDelegate = new EndOperationDelegate(this.OnEndLoadEditing);
            }
            if ((this.onLoadEditingCompletedDelegate == null)) {
                this.onLoadEditingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnLoadEditingCompleted);
            }
            // The one-element array carries blobId to OnBeginLoadEditing.
            this.InvokeAsync(this.onBeginLoadEditingDelegate, new object[] {
                        blobId}, this.onEndLoadEditingDelegate, this.onLoadEditingCompletedDelegate, userState);
        }

        /// <summary>
        /// This opens the client's channel through ICommunicationObject rather than calling a
        /// service operation.
        /// </summary>
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        /// <summary>
        /// Opening yields no value, so null is returned as the results.
        /// </summary>
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        /// <summary>
        /// OpenCompleted carries only Error, Cancelled and UserState.
        /// </summary>
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        /// <remarks/>
        public void OpenAsync(object userState) {
            // The Open delegates are also created once and reused.
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            this.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This closes the client's channel through ICommunicationObject, in the same way that
        /// OnBeginOpen opens it.
        /// </summary>
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        /// <summary>
        /// Closing yields no value, so null is returned as the results.
        /// </summary>
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        /// <summary>
        /// CloseCompleted carries only Error, Cancelled and UserState.
        /// </summary>
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <remarks/>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <remarks/>
        public void CloseAsync(object userState) {
            // The Close delegates are also created once and reused.
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            this.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        /// <summary>
        /// This supplies base.Channel, and every explicit ISlSvc method above forwards to the
        /// object it returns.
        /// </summary>
        protected override SlImage.SlSvc_ServiceReference.ISlSvc CreateChannel() {
            return new SlSvcClientChannel(this);
        }
        
        /// <summary>
        /// Each typed call becomes a BeginInvoke or EndInvoke on ChannelBase, keyed by operation
        /// name. The name strings must match the contract's operation names, or the call cannot be
        /// matched to an operation.
        /// </summary>
        private class SlSvcClientChannel : ChannelBase<SlImage.SlSvc_ServiceReference.ISlSvc>, SlImage.SlSvc_ServiceReference.ISlSvc {
            
            public SlSvcClientChannel(System.ServiceModel.ClientBase<SlImage.SlSvc_ServiceReference.ISlSvc> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginBlobContainerUri(System.AsyncCallback callback, object asyncState) {
                // The operation has no inputs, so the argument array is empty.
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("BlobContainerUri", _args, callback, asyncState);
                return _result;
            }
            
            public string EndBlobContainerUri(System.IAsyncResult result) {
                object[] _args = new object[0];
                // Every End method here passes an empty array because no operation has out or ref
                // parameters. The return value comes back from EndInvoke and is cast to the
                // contract's type.
                string _result = ((string)(base.EndInvoke("BlobContainerUri", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginBlobsInContainer(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("BlobsInContainer", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<string> EndBlobsInContainer(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The untyped result is cast to the collection type declared for BlobsInContainer.
                System.Collections.ObjectModel.ObservableCollection<string> _result = ((System.Collections.ObjectModel.ObservableCollection<string>)(base.EndInvoke("BlobsInContainer", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveEditing(string blobId, string xmlEditing, System.AsyncCallback callback, object asyncState) {
                // The parameters go in contract order: blobId, then xmlEditing.
                object[] _args = new object[2];
                _args[0] = blobId;
                _args[1] = xmlEditing;
                System.IAsyncResult _result = base.BeginInvoke("SaveEditing", _args, callback, asyncState);
                return _result;
            }
            
            public void EndSaveEditing(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The return value is ignored because the operation returns nothing.
                base.EndInvoke("SaveEditing", _args, result);
            }
            
            public System.IAsyncResult BeginLoadEditing(string blobId, System.AsyncCallback callback, object asyncState) {
                // The one parameter, blobId, is placed at index 0.
                object[] _args = new object[1];
                _args[0] = blobId;
                System.IAsyncResult _result = base.BeginInvoke("LoadEditing", _args, callback, asyncState);
                return _result;
            }
            
            public string EndLoadEditing(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The untyped result is cast to string, the type declared for LoadEditing.
                string _result = ((string)(base.EndInvoke("LoadEditing", _args, result)));
                return _result;
            }
        }
    }
}
