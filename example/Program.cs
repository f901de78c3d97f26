using System;
using TELVOVIO.BPOCartao.BLL;
using TELVOVIO.BPOCartao.DML;
using TipoPessoa = TELVOVIO.BPOPadrao.DML.Tipos.TipoPessoa;

namespace TELVOVIO.BPOCartao.Exemplo
{
    /// <summary>
    /// Exemplo de uso da biblioteca: cadastra uma loja por BoLoja.IncluirLoja, lê de volta
    /// por ConsultarLoja_Codigo e mostra. A fonte de dados BPOCARTAO vem da variável de
    /// ambiente de mesmo nome (string de conexão de um banco com db/*.sql carregados; ver run.sh).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (String.IsNullOrEmpty(Environment.GetEnvironmentVariable("BPOCARTAO")))
            {
                Console.Error.WriteLine("Defina BPOCARTAO com a string de conexão do banco (ver example/run.sh).");
                return 1;
            }

            BoLoja lBoLoja = new BoLoja();

            int lCodigo = lBoLoja.IncluirLoja("000001", "Loja Exemplo Centro", TipoPessoa.Juridica, "12345678000195",
                "ME", "Regular", "Cadastrada pelo exemplo", "01001000", "Praça da Sé", "100", "loja 1", "Sé",
                "São Paulo", "SP", "11", "33334444", "11", "999998888", "contato@exemplo.com", "Loja Exemplo",
                "12345678000195", "001", "1234", "5", "98765", "4", false, false, "exemplo");

            Loja lLoja = lBoLoja.ConsultarLoja_Codigo(lCodigo);

            Console.WriteLine("Loja cadastrada: código " + lLoja.Codigo);
            Console.WriteLine("  Nome:      " + lLoja.NomeLoja);
            Console.WriteLine("  CNPJ:      " + lLoja.CNPJ + " (" + lLoja.TipoPessoa + ")");
            Console.WriteLine("  Endereço:  " + lLoja.EnderecoComercial.Logradouro + ", " + lLoja.EnderecoComercial.Numero
                + " - " + lLoja.EnderecoComercial.Bairro + " - " + lLoja.EnderecoComercial.Cidade + "/" + lLoja.EnderecoComercial.UF);
            Console.WriteLine("  Telefone:  (" + lLoja.TelefoneComercial.DDD + ") " + lLoja.TelefoneComercial.NumeroTelefone);
            Console.WriteLine("  Operador:  " + lLoja.OperadorLoja.Codigo);
            Console.WriteLine("  Ativa:     " + (lLoja.Ativo ? "sim" : "não"));
            Console.WriteLine("  Cadastro:  " + lLoja.DadosCadastro.DataDeCadastro.ToString("yyyy-MM-dd HH:mm:ss") + " por " + lLoja.DadosCadastro.UsuarioInclusao);
            return 0;
        }
    }
}
