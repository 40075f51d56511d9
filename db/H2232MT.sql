-- H2232MT 基本集計表: schema and sample data (PostgreSQL)
DROP TABLE IF EXISTS TENPO_M, MAKER_M, SIIRE_M, BUMON_M, HINBAN_M, KISETU_M, MSG_M, TENKI_T, URIAGE_T;

CREATE TABLE TENPO_M (TENPO integer PRIMARY KEY, NM varchar(40) NOT NULL);
CREATE TABLE MAKER_M (MAKER integer PRIMARY KEY, NM varchar(40) NOT NULL);
CREATE TABLE SIIRE_M (SIIRE integer PRIMARY KEY, NM varchar(40) NOT NULL);
CREATE TABLE BUMON_M (BUMON integer PRIMARY KEY, NM varchar(40) NOT NULL);
CREATE TABLE HINBAN_M (MAKER integer, HINBAN varchar(15), NM varchar(40) NOT NULL, PRIMARY KEY (MAKER, HINBAN));
CREATE TABLE KISETU_M (KISETU integer PRIMARY KEY, NM varchar(40) NOT NULL);
CREATE TABLE MSG_M (MSGNO integer PRIMARY KEY, MSG varchar(100) NOT NULL);
-- 天気 (会社, 店舗, 日付 yyyyMMdd)
CREATE TABLE TENKI_T (KAISYA integer, TENPO integer, YMD integer, TENKINM varchar(20) NOT NULL, PRIMARY KEY (KAISYA, TENPO, YMD));
-- 売上明細 (日付 yyyyMMdd, 店舗, レシートNo, メーカー, 部門, 品番, 季節, 数量, 金額, 値引, 粗利)
CREATE TABLE URIAGE_T (YMD integer NOT NULL, TENPO integer NOT NULL, DENNO integer NOT NULL, MAKER integer NOT NULL,
  BUMON integer NOT NULL, HINBAN varchar(15) NOT NULL, KISETU integer NOT NULL,
  KOSU numeric(9) NOT NULL, URKEI numeric(11) NOT NULL, NEBIKI numeric(11) NOT NULL, SORI numeric(11) NOT NULL);

INSERT INTO TENPO_M VALUES (1, '本店'), (2, '駅前店'), (3, '郊外店');
INSERT INTO MAKER_M VALUES (101, 'アルファ商事'), (102, 'ベータ工業'), (103, 'ガンマ製作所');
INSERT INTO SIIRE_M VALUES (7001, '東日本卸'), (7002, '西日本卸');
INSERT INTO BUMON_M VALUES (10, '衣料'), (20, '雑貨');
INSERT INTO HINBAN_M VALUES (101, 'A-100', 'シャツ'), (101, 'A-200', 'パンツ'), (102, 'B-100', 'マグカップ'), (103, 'C-100', 'タオル "大判",白');
INSERT INTO KISETU_M VALUES (1, '春'), (2, '夏'), (3, '秋'), (4, '冬');
INSERT INTO MSG_M VALUES
  (17, '入力内容に誤りがあります。'),
  (20, 'ＣＳＶファイルの作成に失敗しました。'),
  (21, 'ＣＳＶ書出しを中止しました。'),
  (23, 'ＣＳＶファイルを開けません。'),
  (26, 'ＣＳＶ書出し中です。'),
  (27, 'ＣＳＶ書出しが終了しました。');
INSERT INTO TENKI_T VALUES (1, 1, 20261201, '晴れ'), (1, 2, 20261201, '曇り');

INSERT INTO URIAGE_T VALUES
  (20261201, 1, 1, 101, 10, 'A-100', 4, 2, 4000, 200, 1600),
  (20261201, 1, 1, 101, 10, 'A-200', 4, 1, 3000, 0, 1200),
  (20261201, 1, 2, 101, 10, 'A-100', 4, 1, 2000, 0, 800),
  (20261202, 1, 1, 102, 20, 'B-100', 1, 3, 1500, 0, 600),
  (20261203, 1, 5, 101, 10, 'A-100', 4, 1, 2000, 100, 700),
  (20261201, 2, 1, 101, 10, 'A-100', 4, 1, 2000, 0, 800),
  (20261205, 2, 3, 103, 20, 'C-100', 2, 4, 2000, 0, 1000),
  (20261205, 2, 3, 102, 20, 'B-100', 1, 2, 1000, 0, 400),
  (20261215, 1, 1, 101, 10, 'A-100', 4, 1, 2000, 0, 800),
  (20251201, 1, 1, 101, 10, 'A-100', 4, 1, 2000, 0, 800),
  (20251202, 1, 2, 101, 10, 'A-200', 4, 2, 6000, 300, 2400),
  (20251202, 1, 2, 102, 20, 'B-100', 1, 2, 1000, 0, 400),
  (20251203, 2, 1, 103, 20, 'C-100', 2, 2, 1000, 0, 500);
