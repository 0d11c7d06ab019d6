/*
 * Maps numeric text ids to Russian strings for the game's interface labels, unit and weapon names,
 * tutorial and advisor dialogue, knowledge-base descriptions and location texts. GetText returns
 * nothing. It stores the text in returnString, inherited from TextBase, so a caller calls GetText
 * first and reads returnString afterwards. Each call overwrites the previous result. Ids with a
 * case run from 1 to 118 and from 129 to 134. Every other id, including 0, negatives and 119 to
 * 128, yields the marker "none".
 */
using UnityEngine;

/// <summary>
/// Derives from TextBase for the returnString field that GetText writes, and satisfies
/// InterfaceTranslate through the single-argument GetText below.
/// </summary>
public class TextMainRus : TextBase, InterfaceTranslate {
    /// <summary>
    /// Picks one string per id with a switch and assigns it to returnString, with no other effect.
    /// Calling GetText(6) leaves "ЗАДАЧИ" in returnString until the next call replaces it, so a
    /// caller must read the field before asking for another id.
    /// </summary>
    public void GetText(int id)
    {
        // Each case assigns once and breaks, so exactly one string is written per call. Ids that
        // share text, such as 42 and 96 or 59 and 114, are separate cases with their own copies of
        // the literal, so editing one leaves the other unchanged.
        switch (id)
        {
            // Ids 1 to 5 name the first set of placeable troops and weapons: melee troops, mine,
            // portal, turret and ranged troops.
            case 1:
                returnString = "Ближний бой";
                break;
            case 2:
                returnString = "Мина";
                break;
            case 3:
                returnString = "Портал";
                break;
            case 4:
                returnString = "Турель";
                break;
            case 5:
                returnString = "Дальний бой";
                break;
            // Ids 6 to 9 are short labels: the upper-case tasks and save headers, plus the angle
            // and delay settings that case 70 lists as the turret's options.
            case 6:
                returnString = "ЗАДАЧИ";
                break;
            case 7:
                returnString = "Угол";
                break;
            case 8:
                returnString = "Задержка";
                break;
            case 9:
                returnString = "СОХРАНЕНИЕ";
                break;
            // Ids 10, 11, 17 and 18 are notices about a newly opened unit, a raised maximum count,
            // a newly opened level and the completion of all tasks. Ids 45 to 47 hold shorter
            // headers for the first three of these.
            case 10:
                returnString = "Открыта новая боевая единица";
                break;
            case 11:
                returnString = "Максимальное количество увеличено";
                break;
            // Ids 12 to 16 continue the troop and weapon names begun at 1 to 5. The list goes on
            // at 50 to 59 and again at 109 to 118.
            case 12:
                returnString = "Зомби";
                break;
            case 13:
                returnString = "Арбалет с вирусом";
                break;
            case 14:
                returnString = "Тесла";
                break;
            case 15:
                returnString = "Гипнотическая башня";
                break;
            case 16:
                returnString = "Летающая тарелка";
                break;
            case 17:
                returnString = "Открыт новый уровень";
                break;
            case 18:
                returnString = "Вы завершили все задания";
                break;
            // Case 19 is the upper-case pause title, kept apart from the other menu labels at 39
            // to 44.
            case 19:
                returnString = "ПАУЗА";
                break;
            // Ids 20 to 38 are tutorial and advisor lines that address the player as commander.
            // Embedded \n sequences become line breaks wherever the string is displayed, and a
            // doubled \n \n leaves an empty line between paragraphs.
            case 20:
                returnString = "Приветствую вас, инопланетный командир. \n Руководством, мне поставлена задача ввести вас в курс дел. \n \n Викинги против англосаксов. Должно быть весело" ;
                break;
            case 21:
                returnString = "Слева вы можете увидеть текущие задачи";
                break;
            case 22:
                returnString = "Нажмите на мину \n Ваш арсенал находится в нижней части экрана";
                break;
            case 23:
                returnString = "Неплохо.  \n Теперь давайте запустим битву нажав на кнопку в левой части экрана";
                break;
            case 24:
                returnString = "Остановите симуляцию нажав на кнопку в левой части экрана";
                break;
            case 25:
                returnString = "Отлично, вы открыли солдат ближнего боя. \n \n Чтобы удалить мину нажмите правой кнопкой на слот, либо на мину на поле";
                break;
            case 26:
                returnString = "Добавьте солдат ближнего боя, чтобы выполнить следующую задачу";
                break;
            case 27:
                returnString = "Хорошо, давай те посмотрим, что из этого выйдет. \n Запустите симуляцию";
                break;
            case 28:
                returnString = "Здесь, вы можете сохранять ваши построенные комбинации";
                break;
            case 29:
                returnString = "Нажав на турель, вы можете настроить некоторые параметры";
                break;
            case 30:
                returnString = "кликните чтобы продолжить";
                break;
            case 31:
                returnString = "Нажмите чтобы добавить мину на поле. \n \n Постройте в указанной области";
                break;
            // Case 32 says that saved layouts were erased after the troop placement changed, and
            // case 35 states the same rule in advance.
            case 32:
                returnString = "Командир, расстановки войск изменились. \n \n Во избежание конфликтов, ваши сохранения построений были стерты";
                break;
            case 33:
                returnString = "Попробуйте другую комбинацию, например поставить солдат ближе друг другу";
                break;
            case 34:
                returnString = "Отличная работа, командир, продолжайте в том же духе! \n\nПопробуйте вращать камеру с помощью правой кнопки мыши";
                break;
            case 35:
                returnString = "Вы можете сохранять комбинации, но при смене расстановки во избежании конфликтов они будут удалены";
                break;
            // Case 36 explains that a portal is placed in two steps: the entry point first, then
            // the exit point.
            case 36:
                returnString = "Портал состоит из двух элементов. \n Сначала укажите место входа, после укажите места выхода юнитов";
                break;
            case 37:
                returnString = "Вы можете начать новый тур, либо продолжить проходить текущий, но мне нужно предупредить вас капитан, впереди ждут самые сложные задания";
                break;
            case 38:
                returnString = "нажмите, чтобы узнать больше";
                break;
            // Ids 39 to 49 are menu labels and status headers: continue, exit, language choice,
            // play, simulation finished, clear field, the three unlock headers, victory and next
            // reward.
            case 39:
                returnString = "ПРОДОЛЖИТЬ";
                break;
            case 40:
                returnString = "ВЫХОД";
                break;
            case 41:
                returnString = "Выберите язык";
                break;
            case 42:
                returnString = "ИГРАТЬ";
                break;
            case 43:
                returnString = "Симуляция закончена";
                break;
            case 44:
                returnString = "Очистить поле";
                break;
            case 45:
                returnString = "Новое оружие";
                break;
            case 46:
                returnString = "Увеличение количества";
                break;
            case 47:
                returnString = "Новый уровень";
                break;
            case 48:
                returnString = "Победа";
                break;
            case 49:
                returnString = "СЛЕДУЮЩАЯ НАГРАДА";
                break;
            // Ids 50 to 59 are the next run of troop and weapon names. The descriptions at 76 to
            // 85 follow them one for one.
            case 50:
                returnString = "Зверь";
                break;
            case 51:
                returnString = "Ядовитая зона";
                break;
            case 52:
                returnString = "Бомба с таймером";
                break;
            case 53:
                returnString = "Исцеляющая зона";
                break;
            case 54:
                returnString = "Снайпер";
                break;
            case 55:
                returnString = "Замедляющая зона";
                break;
            case 56:
                returnString = "Шарнирная турель";
                break;
            case 57:
                returnString = "Камикадзе";
                break;
            case 58:
                returnString = "Воздушный удар";
                break;
            case 59:
                returnString = "Мутант";
                break;
            // Ids 60 to 65 label the sound and music settings, followed by the back, exit-to-map,
            // settings and knowledge-base buttons.
            case 60:
                returnString = "звуки";
                break;
            case 61:
                returnString = "музыка";
                break;
            case 62:
                returnString = "НАЗАД";
                break;
            case 63:
                returnString = "ВЫЙТИ НА КАРТУ";
                break;
            case 64:
                returnString = "НАСТРОЙКИ";
                break;
            case 65:
                returnString = "БАЗА ЗНАНИЙ";
                break;
            // Ids 66 to 85 are long descriptions of items named elsewhere, in their own order. 66
            // covers the mine named at 2, and 67 and 68 the melee and ranged troops at 1 and 5. 69
            // and 70 cover the portal and turret at 3 and 4, and 71 to 74 the items at 14, 15, 16
            // and 13. 75 covers the zombie at 12, and 76 to 85 match 50 to 59 in order.
            case 66:
                returnString = "Наносит сокрушительный урон юниту, наступившему на мину. Шрапнель, вырвавшаяся при детонации, так же наносит урон всему живому в радиусе пяти метров.";
                break;
            case 67:
                returnString = "Пришельцы ближнего боя вооружены лазерными мечами и легкой броней, что делает их достаточно мобильным и опасным оружием.";
                break;
            case 68:
                returnString = "Пришельцы дальнего боя вооружены бластерами, точность которых позволяет удерживать врагов на средней дистанции. Недостаток данной группы — это слабая броня и крайняя беспомощность в ближнем бою.";
                break;
            case 69:
                returnString = "Мгновенно, без какого-либо ущерба здоровью, перемещает юнита из одной точки в другую.";
                break;
            // Descriptions of adjustable items end with a line starting with "Настройка" that
            // lists what can be set. 70 and 82 list delay and angle, 73 the time before arrival,
            // 74 the firing angle, 78 the time to detonation and 84 the drop direction.
            case 70:
                returnString = "Оружие дистанционного действия, стреляющее сгустками энергии сразу из двух стволов. Энергетическая батарея позволяет совершать десять выстрелов без подзарядки. \n Настройка: задержка перед началом атаки и угол стрельбы";
                break;
            case 71:
                returnString = "Электроэнергетическое оружие наносящее повреждения средней тяжести всему живому попавшему в радиусе атаки.";
                break;
            case 72:
                returnString = "Блокирует нормальную работу центральной нервной системы живых существ в течении пяти секунд, делая их легкой мишенью для врагов.";
                break;
            case 73:
                returnString = "Инопланетная тарелка, вооруженная мощным лучом, засасывает любые объекты весом не более трехсот килограмм в течении трех секунд. \n Настройка: время до прилета.";
                break;
                
            case 74:
                returnString = "Инъекция с вирусом, мгновенно меняет генетический код живого организма, превращая его в кровожадного зомби, имеющего лишь одну цель – убивать. \n Настройка: угол стрельбы";
                break;
            case 75:
                returnString = "Данный вид зомби имеет крайне высокий уровень интеллекта и высокую мобильность. Выращен в лабораторных условиях на Андулине, специально для развлекательных целей.";
                break;
            case 76:
                returnString = "Данный вид одержимых кровью существ обитает в сотнях световых лет от планеты Земля.  Мощные лапы наносят серьезный урон незащищённым существам, а кожа, покрытая титановым слоем, защищает их от урона.";
                break;
            case 77:
                returnString = "Заражает все живое в радиусе действия. Яд, попавший в организм, будет разрушать клетки всего тела, до тех пор, пока существо не умрет.";
                break;
            case 78:
                returnString = "Детонация, активированная посредством встроенного таймера, приведет к мощному взрыву, наносящему урон в радиусе десяти метров. \n Настройка: время до детонации";
                break;
            case 79:
                returnString = "Заживляющие, невидимые глазу лучи излечивают только пришельцев, поскольку их система настроена только на особый вид генетического кода.";
                break;
            case 80:
                returnString = "Снайперская винтовка, которой наделен данный тип юнита позволяет вести прицельный огонь на больших дистанциях. К недостаткам можно отнести слабую мобильность и отсутствие брони.";
                break;
            case 81:
                returnString = "Магнитное поле сковывает мышцы и тем самым уменьшает скорость перемещения в два раза.";
                break;
            case 82:
                returnString = "Оружие дистанционного действия с большим разбросом. За несколько секунд опустошает весь магазин емкостью 30 патрон. \n Настройка: задержка перед началом атаки и угол стрельбы";
                break;
            case 83:
                returnString = "Облепленное взрывчаткой и хирургически лишенное страха смерти существо взрывается при малейшем контакте с врагом.";
                break;
            case 84:
                returnString = "Авиаудар, состоящий из пяти бомб. Наносит сокрушительный ущерб всему живому. \n Настройка: направление сброса";
                break;
            case 85:
                returnString = "Привезенный с огненной планеты, выращенный в жерле самого вулкана, раскаленный мутант наносит чудовищный урон в ближнем бою и имеет при этом огромный запас здоровья.";
                break;
            // Ids 86 to 96 are further labels: information, locations, task completed, screen
            // resolution, graphics quality, fullscreen, quit game, loading, location, sandbox, and
            // a second play label identical to 42.
            case 86:
                returnString = "Информация";
                break;
            case 87:
                returnString = "локации";
                break;
            case 88:
                returnString = "задача выполнена";
                break;
            case 89:
                returnString = "Разрешение экрана";
                break;
            case 90:
                returnString = "Качество графики";
                break;
            case 91:
                returnString = "Полный экран";
                break;
            case 92:
                returnString = "ВЫЙТИ ИЗ ИГРЫ";
                break;
            case 93:
                returnString = "загрузка";
                break;
            case 94:
                returnString = "Локация";
                break;
            case 95:
                returnString = "ПЕСОЧНИЦА";
                break;
            case 96:
                returnString = "ИГРАТЬ";
                break;
            case 97:
                returnString = "Битва при Молдоне";
                break;
            case 98:
                returnString = "Сталинградская битва";
                break;
            case 99:
                returnString = "Битва при Молдоне произошла 10 августа 991 года на реке Блэкуотер у города Молдон в восточной Англии между англосаксами и вторгшимися в Англию викингами. Случилось это в годы правления англо-саксонского короля Этельреда Неразумного. В этом сражении англосаксы были побеждены.";
                break;
            case 100:
                returnString = "Сталинградская битва - одно из важнейших сражений\u00A0Второй мировой\u00A0войны между\u00A0Красной армией\u00A0и\u00A0Вермахтом. Происходила с 17 июля 1942 по 2 февраля 1943 года.";
                break;
            // Case 101 is the apply button label. Ids 102 to 105 are advisor lines about the world
            // map and new battles, and 105 says a location is still in development.
            case 101:
                returnString = "ПРИМЕНИТЬ";
                break;
            case 102:
                returnString = "Настало время вторжения! \nКликните на иконку первого тура на мировой карте!";
                break;
            case 103:
                returnString = "Прекрасно, наш исследовательский отдел открыл портал для еще одного вторжения ! На этот раз мы переместимся в 20-й век!";
                break;
            case 104:
                returnString = "Вечеринка продолжается! Я получил хорошие новости, нам доступно новое сражение!";
                break;
            case 105:
                returnString = "Локация в разработке! Пожалуйста следите за обновлениями, мы добавим локацию так скоро, как это станет возможно";
                break;
            // Ids 106 to 108 are a question-mark placeholder, a name-entry prompt ending in an
            // ellipsis, and a label for an empty entry.
            case 106:
                returnString = "???";
                break;
            case 107:
                returnString = "Введите имя...";
                break;
            case 108:
                returnString = "Пусто";
                break;
            // Ids 109 to 118 are a third run of troop and weapon names, and 114 repeats the text
            // of 59 word for word.
            case 109:
                returnString = "Червь";
                break;
            case 110:
                returnString = "Гренадер";
                break;
            case 111:
                returnString = "Голограмма";
                break;
            case 112:
                returnString = "Огнемет";
                break;
            case 113:
                returnString = "Зона дезориентации";
                break;
            case 114:
                returnString = "Мутант";
                break;
            case 115:
                returnString = "Мортира";
                break;
            case 116:
                returnString = "Зона генетического слома";
                break;
            case 117:
                returnString = "Портал призыва";
                break;
            case 118:
                returnString = "Зона возрождения";
                break;
            // No case exists for 119 to 128, so those ids fall through to default. Ids 129 to 131
            // name the best, medium and low quality levels. Ids 132 to 134 are the words red, blue
            // and green in a plural form meaning "of the reds", "of the blues" and "of the
            // greens".
            case 129:
                returnString = "лучшее";
                break;
            case 130:
                returnString = "среднее";
                break;
            case 131:
                returnString = "низкое";
                break;
            case 132:
                returnString = "красных";
                break;
            case 133:
                returnString = "синих";
                break;
            case 134:
                returnString = "зеленых";
                break;

            // Any id without a case, such as 0, 119 or 200, stores the lower-case marker "none"
            // rather than throwing. A missing entry therefore shows up as that word on screen
            // instead of as an error.
            default:
                returnString = "none";
                break;

        }
    }
}
