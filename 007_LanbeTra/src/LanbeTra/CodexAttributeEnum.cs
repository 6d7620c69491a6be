namespace LanbeTra
{
    /// <summary>
    /// AttributeId description enumerator
    /// </summary>
    public class CodexAttributeEnum
    {
        //	Автор, добавивший запись ATR_AUTHOR = 0,
        public const int ATR_AUTHOR = 0;

        //	Тип статьи ATR_TYPE = 1,
        public const int ATR_TYPE = 1;

        //	Область науки ATR_SUBJECT = 2,
        public const int ATR_SUBJECT = 2;
        //	Ключевое слово ATR_WORD = 3,
        public const int ATR_WORD = 3;
        //Состояние термина (черновик – 0, опубликованный - 1 или отклоненный - 2) ATR_STATUS = 4,
        public const int ATR_STATUS = 4;
        //	Категория термина, позволяет вывести термины определенного класса как пример, "Защита от утечки информации" ATR_CATEGORY = 5,
        public const int ATR_CATEGORY = 5;

        //	Резерв ATR_RESERVED = 6,
        public const int ATR_RESERVED = 6;
    }
}
