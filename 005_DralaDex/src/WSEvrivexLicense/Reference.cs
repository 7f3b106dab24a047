namespace DralaDex.WSEvrivexLicense {
    using System.Runtime.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSEvrivexLicense.WSEvrivexLicenseSoap")]
    public interface WSEvrivexLicenseSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/test", ReplyAction="*")]
        DralaDex.WSEvrivexLicense.testResponse test(DralaDex.WSEvrivexLicense.testRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/test", ReplyAction="*")]
        System.Threading.Tasks.Task<DralaDex.WSEvrivexLicense.testResponse> testAsync(DralaDex.WSEvrivexLicense.testRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Ack", ReplyAction="*")]
        DralaDex.WSEvrivexLicense.AckResponse Ack(DralaDex.WSEvrivexLicense.AckRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Ack", ReplyAction="*")]
        System.Threading.Tasks.Task<DralaDex.WSEvrivexLicense.AckResponse> AckAsync(DralaDex.WSEvrivexLicense.AckRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class testRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="test", Namespace="http://tempuri.org/", Order=0)]
        public DralaDex.WSEvrivexLicense.testRequestBody Body;
        
        public testRequest() {
        }
        
        public testRequest(DralaDex.WSEvrivexLicense.testRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class testRequestBody {
        
        public testRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class testResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="testResponse", Namespace="http://tempuri.org/", Order=0)]
        public DralaDex.WSEvrivexLicense.testResponseBody Body;
        
        public testResponse() {
        }
        
        public testResponse(DralaDex.WSEvrivexLicense.testResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class testResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string testResult;
        
        public testResponseBody() {
        }
        
        public testResponseBody(string testResult) {
            this.testResult = testResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AckRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Ack", Namespace="http://tempuri.org/", Order=0)]
        public DralaDex.WSEvrivexLicense.AckRequestBody Body;
        
        public AckRequest() {
        }
        
        public AckRequest(DralaDex.WSEvrivexLicense.AckRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AckRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string par1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string par2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string par3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string par4;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string par5;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string par6;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string par7;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string par8;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string par9;
        
        public AckRequestBody() {
        }
        
        public AckRequestBody(string par1, string par2, string par3, string par4, string par5, string par6, string par7, string par8, string par9) {
            this.par1 = par1;
            this.par2 = par2;
            this.par3 = par3;
            this.par4 = par4;
            this.par5 = par5;
            this.par6 = par6;
            this.par7 = par7;
            this.par8 = par8;
            this.par9 = par9;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AckResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AckResponse", Namespace="http://tempuri.org/", Order=0)]
        public DralaDex.WSEvrivexLicense.AckResponseBody Body;
        
        public AckResponse() {
        }
        
        public AckResponse(DralaDex.WSEvrivexLicense.AckResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AckResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AckResult;
        
        public AckResponseBody() {
        }
        
        public AckResponseBody(string AckResult) {
            this.AckResult = AckResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class WSEvrivexLicenseSoapClient : System.ServiceModel.ClientBase<DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap>, DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap {
        
        public WSEvrivexLicenseSoapClient() {
        }
        
        public WSEvrivexLicenseSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WSEvrivexLicenseSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WSEvrivexLicenseSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WSEvrivexLicenseSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DralaDex.WSEvrivexLicense.testResponse DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap.test(DralaDex.WSEvrivexLicense.testRequest request) {
            return base.Channel.test(request);
        }
        
        public string test() {
            DralaDex.WSEvrivexLicense.testRequest inValue = new DralaDex.WSEvrivexLicense.testRequest();
            inValue.Body = new DralaDex.WSEvrivexLicense.testRequestBody();
            DralaDex.WSEvrivexLicense.testResponse retVal = ((DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap)(this)).test(inValue);
            return retVal.Body.testResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DralaDex.WSEvrivexLicense.testResponse> DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap.testAsync(DralaDex.WSEvrivexLicense.testRequest request) {
            return base.Channel.testAsync(request);
        }
        
        public System.Threading.Tasks.Task<DralaDex.WSEvrivexLicense.testResponse> testAsync() {
            DralaDex.WSEvrivexLicense.testRequest inValue = new DralaDex.WSEvrivexLicense.testRequest();
            inValue.Body = new DralaDex.WSEvrivexLicense.testRequestBody();
            return ((DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap)(this)).testAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DralaDex.WSEvrivexLicense.AckResponse DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap.Ack(DralaDex.WSEvrivexLicense.AckRequest request) {
            return base.Channel.Ack(request);
        }
        
        public string Ack(string par1, string par2, string par3, string par4, string par5, string par6, string par7, string par8, string par9) {
            DralaDex.WSEvrivexLicense.AckRequest inValue = new DralaDex.WSEvrivexLicense.AckRequest();
            inValue.Body = new DralaDex.WSEvrivexLicense.AckRequestBody();
            inValue.Body.par1 = par1;
            inValue.Body.par2 = par2;
            inValue.Body.par3 = par3;
            inValue.Body.par4 = par4;
            inValue.Body.par5 = par5;
            inValue.Body.par6 = par6;
            inValue.Body.par7 = par7;
            inValue.Body.par8 = par8;
            inValue.Body.par9 = par9;
            DralaDex.WSEvrivexLicense.AckResponse retVal = ((DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap)(this)).Ack(inValue);
            return retVal.Body.AckResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DralaDex.WSEvrivexLicense.AckResponse> DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap.AckAsync(DralaDex.WSEvrivexLicense.AckRequest request) {
            return base.Channel.AckAsync(request);
        }
        
        public System.Threading.Tasks.Task<DralaDex.WSEvrivexLicense.AckResponse> AckAsync(string par1, string par2, string par3, string par4, string par5, string par6, string par7, string par8, string par9) {
            DralaDex.WSEvrivexLicense.AckRequest inValue = new DralaDex.WSEvrivexLicense.AckRequest();
            inValue.Body = new DralaDex.WSEvrivexLicense.AckRequestBody();
            inValue.Body.par1 = par1;
            inValue.Body.par2 = par2;
            inValue.Body.par3 = par3;
            inValue.Body.par4 = par4;
            inValue.Body.par5 = par5;
            inValue.Body.par6 = par6;
            inValue.Body.par7 = par7;
            inValue.Body.par8 = par8;
            inValue.Body.par9 = par9;
            return ((DralaDex.WSEvrivexLicense.WSEvrivexLicenseSoap)(this)).AckAsync(inValue);
        }
    }
}
