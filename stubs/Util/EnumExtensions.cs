// Stand-in for the maker's TELVOVIO.Util library (TELVOVIO.Util.Tipos): enum codes and descriptions read from attributes (written from this project's callers).
using System;
using System.ComponentModel;
using System.Reflection;

namespace TELVOVIO.Util.Tipos
{
    /// <summary>
    /// Leitura dos atributos [DefaultValue] (código gravado no banco) e [Description] (texto de
    /// tela) dos membros de enum, nos dois sentidos.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Código [DefaultValue] do membro, por exemplo "PEN". Um membro sem o atributo dá "";
        /// um valor que não é membro do enum (número convertido) lança ArgumentException.
        /// </summary>
        public static string ToDefaultValue(this Enum pValor)
        {
            var atributo = EnumUtil.Atributo<DefaultValueAttribute>(pValor);
            return atributo == null ? string.Empty : Convert.ToString(atributo.Value) ?? string.Empty;
        }

        /// <summary>
        /// Texto [Description] do membro. Um membro sem o atributo dá o seu nome; um valor que não
        /// é membro do enum lança ArgumentException.
        /// </summary>
        public static string ToDescription(this Enum pValor)
        {
            var atributo = EnumUtil.Atributo<DescriptionAttribute>(pValor);
            return atributo == null ? pValor.ToString() : atributo.Description ?? string.Empty;
        }

        /// <summary>
        /// Membro cujo [DefaultValue] é o texto (sem espaços nas pontas, maiúsculas e minúsculas
        /// iguais). Sem correspondência, inclusive texto nulo, lança ArgumentException com a
        /// mensagem "Nenhum item encontrado para a valor default ..." (os conversores de
        /// TiposCartao pegam a exceção e usam o membro padrão de cada enum).
        /// </summary>
        public static T GetEnumValueFromDefaultValue<T>(this string pValor) where T : struct, Enum
        {
            return (T)EnumUtil.GetEnumByDefaultValue(pValor, typeof(T));
        }

        /// <summary>
        /// Membro cujo [Description] é o texto, com as mesmas regras de
        /// GetEnumValueFromDefaultValue. Sem correspondência lança ArgumentException ("Nenhum item
        /// encontrado para a descrição ...").
        /// </summary>
        public static T GetEnumValueFromDescription<T>(this string pValor) where T : struct, Enum
        {
            return (T)EnumUtil.GetEnumByDescription(pValor, typeof(T));
        }
    }

    /// <summary>
    /// Busca de membros de enum pelo tipo informado em tempo de execução.
    /// </summary>
    public static class EnumUtil
    {
        /// <summary>
        /// Membro (em object, para ser convertido pelo chamador) cujo [DefaultValue] é o texto.
        /// Sem correspondência lança ArgumentException; pTipo que não é enum também.
        /// </summary>
        public static object GetEnumByDefaultValue(string pValor, Type pTipo)
        {
            object retorno = Buscar(pValor, pTipo, typeof(DefaultValueAttribute));
            if (retorno == null)
                throw new ArgumentException(string.Format("Nenhum item encontrado para a valor default '{0}' em {1}.", pValor, pTipo.Name));
            return retorno;
        }

        /// <summary>
        /// Membro cujo [Description] é o texto. Sem correspondência lança ArgumentException.
        /// </summary>
        internal static object GetEnumByDescription(string pValor, Type pTipo)
        {
            object retorno = Buscar(pValor, pTipo, typeof(DescriptionAttribute));
            if (retorno == null)
                throw new ArgumentException(string.Format("Nenhum item encontrado para a descrição '{0}' em {1}.", pValor, pTipo.Name));
            return retorno;
        }

        /// <summary>
        /// Atributo do membro, ou null quando o membro não o tem. Lança ArgumentException quando o
        /// valor não é membro do enum.
        /// </summary>
        internal static TAtributo Atributo<TAtributo>(Enum pValor) where TAtributo : Attribute
        {
            if (pValor == null)
                throw new ArgumentNullException(nameof(pValor));

            Type tipo = pValor.GetType();
            string nome = Enum.GetName(tipo, pValor);
            if (nome == null)
                throw new ArgumentException(string.Format("O valor {0} não é membro de {1}.", pValor, tipo.Name));

            return tipo.GetField(nome, BindingFlags.Public | BindingFlags.Static).GetCustomAttribute<TAtributo>(false);
        }

        /// <summary>
        /// Primeiro membro, na ordem de declaração, cujo atributo tem o texto; null se nenhum.
        /// </summary>
        private static object Buscar(string pValor, Type pTipo, Type pAtributo)
        {
            if (pTipo == null)
                throw new ArgumentNullException(nameof(pTipo));
            if (!pTipo.IsEnum)
                throw new ArgumentException(string.Format("{0} não é um enum.", pTipo.Name));
            if (pValor == null)
                return null;

            string procurado = pValor.Trim();
            foreach (FieldInfo campo in pTipo.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string texto;
                var atributo = campo.GetCustomAttribute(pAtributo, false);
                if (atributo is DefaultValueAttribute padrao)
                    texto = Convert.ToString(padrao.Value);
                else if (atributo is DescriptionAttribute descricao)
                    texto = descricao.Description;
                else
                    continue;

                if (string.Equals((texto ?? string.Empty).Trim(), procurado, StringComparison.OrdinalIgnoreCase))
                    return campo.GetValue(null);
            }
            return null;
        }
    }
}
