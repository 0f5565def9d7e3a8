using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;

namespace SlImage.SlSvc_ServiceReference
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class BlobContainerUriCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public BlobContainerUriCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class BlobsInContainerCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public BlobsInContainerCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public ObservableCollection<string> Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((ObservableCollection<string>)(this.results[0]));
            }
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class LoadEditingCompletedEventArgs : AsyncCompletedEventArgs
    {
        private object[] results;

        public LoadEditingCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState)
        {
            this.results = results;
        }

        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
