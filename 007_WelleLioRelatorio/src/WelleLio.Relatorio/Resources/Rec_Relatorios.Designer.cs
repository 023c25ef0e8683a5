namespace WelleLio.Relatorio {
    using System;
    
    
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Rec_Relatorios {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Rec_Relatorios() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WelleLio.Relatorio.Rec_Relatorios", typeof(Rec_Relatorios).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que utilizam essa classe de recurso fortemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Byte[].
        /// </summary>
        public static byte[] EtiquetaEnderecoEstoqueJalberex {
            get {
                object obj = ResourceManager.GetObject("EtiquetaEnderecoEstoqueJalberex", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Byte[].
        /// </summary>
        public static byte[] rel_endereco_produtos_por_endereco {
            get {
                object obj = ResourceManager.GetObject("rel_endereco_produtos_por_endereco", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Byte[].
        /// </summary>
        public static byte[] rel_endereco_produtos_por_produto {
            get {
                object obj = ResourceManager.GetObject("rel_endereco_produtos_por_produto", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Byte[].
        /// </summary>
        public static byte[] rel_exp_notas_inconformidades {
            get {
                object obj = ResourceManager.GetObject("rel_exp_notas_inconformidades", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um recurso localizado do tipo System.Byte[].
        /// </summary>
        public static byte[] rel_rcb_notas_inconformidades {
            get {
                object obj = ResourceManager.GetObject("rel_rcb_notas_inconformidades", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
