-- Plain stand-in for SQL Server used by this project: the production tables that 004's ADO queries read,
-- with only the columns those queries use. SQLite declared types pick the column types the stand-in returns
-- (int, smallint, bit, float, datetime, nvarchar). Dates are text 'yyyy-MM-dd HH:mm:ss.fffffff'.
-- The EF table OperatorHareketleri is made by the application's own Migrate().

CREATE TABLE BOLUM (ID integer PRIMARY KEY, ACK nvarchar(50), KARTKODU nvarchar(50), PAROLA nvarchar(50), AKTIF bit);

CREATE TABLE BOLUMOPERATOR (BOLUMID int, OPRTID int);

CREATE TABLE OPERATOR (NO integer PRIMARY KEY, OPERATOR nvarchar(50), KARTKODU nvarchar(50), PAROLA nvarchar(50), AKTIF nvarchar(10));

CREATE TABLE IST (ID integer PRIMARY KEY, NO int, ACK nvarchar(50), OZKOD nvarchar(50), ACT smallint);

CREATE TABLE KULLANICI (ID integer PRIMARY KEY, KULLANICI nvarchar(50), SIFRE nvarchar(200), YETKI nvarchar(200),
    FIRMANO smallint, DONEMNO smallint);

CREATE TABLE YETKI (TIP smallint, DRM smallint, FNO int, REF int);

CREATE TABLE OPERASYON (ID integer PRIMARY KEY, NO int, ACK nvarchar(50), FASON smallint, SUREGUN int, SURESAAT int,
    SUREDAKIKA int, SURESANIYE int, ACT smallint);

CREATE TABLE SERILOTN (ID integer PRIMARY KEY, SLTYPE smallint, MREF int, KOD nvarchar(50), ACK nvarchar(100), ANABIRIMREF int,
    BIRIMREF int, MIKTAR float, UREF int, TIP smallint, UTREF nvarchar(20), SKTARIH datetime, AMBAR int, PURETIMFISREF int,
    SLREF int, TRANSREF int, STTRANSREF int, STLINEREF int);

CREATE TABLE URETIM (ID integer PRIMARY KEY, FIRMNR int, ISYERI int, AMBAR int, ANAURETIMID int, RREF int, TEKLIFREF int,
    RSTSIPREF int, DRM smallint, STATU int, MIKTAR_HESAP_BIRIMI smallint, UNO nvarchar(50), BNO nvarchar(50),
    TARIH datetime, BTARIH datetime, BSAAT nvarchar(12), ETARIH datetime, ESAAT nvarchar(12), TTARIH datetime,
    CRKOD nvarchar(50), UNVAN nvarchar(200), FBR nvarchar(50), UAMBAR nvarchar(50), OZKOD1 nvarchar(50), OZKOD2 nvarchar(50),
    OZKOD3 nvarchar(50), UACK nvarchar(200), ACK2 nvarchar(200), ACK3 nvarchar(200), ACK4 nvarchar(200), SIPNO nvarchar(50),
    PRJ nvarchar(50), DIZNO nvarchar(50));

CREATE TABLE LFREF (UREF int, LFREF int);

CREATE TABLE URETIMDETAY (Id integer PRIMARY KEY, URREF int, REF int, TUR smallint, KOD nvarchar(50), ACK nvarchar(100),
    ACK2 nvarchar(100), ACK3 nvarchar(100), MIKTAR float, BIRIM nvarchar(20), AMBAR nvarchar(50), CARPAN1 float, CARPAN2 float);

CREATE TABLE URETIMMAMUL (ID integer PRIMARY KEY, UREF int, TUR smallint, DRM smallint, MREF int, MKOD nvarchar(50),
    MACK nvarchar(100), MACK2 nvarchar(100), MACK3 nvarchar(100), IZLEME smallint, MBRSET int, MBREF int, MBIRIM nvarchar(20),
    CARPAN1 float, CARPAN2 float, EN float, BOY float, YUKSEKLIK float, MIKTAR float, TMIKTAR float, TORAN float,
    MIKTAR_M2 float, MIKTAR_M3 float, MFIYAT float, DMFIYAT float, DKUR float, DTUR smallint, AMBAR nvarchar(50),
    ISSIRA smallint, EXACK nvarchar(200));

CREATE TABLE URTROY (ID integer PRIMARY KEY, URTREF int, OPRSSIRA smallint, OPRSID int, ISTID int, OPRTLST nvarchar(200),
    DRM smallint, ROTAID int, START smallint, STARTDATE datetime, SUREGUN int, SURESAAT int, SUREDAKIKA int, SURESANIYE int);

CREATE TABLE ROTA (ID integer PRIMARY KEY, SRC smallint);

CREATE TABLE OPRSHRKT (OPRSID int, ISTID int, URTREF int, GECENZAMANTURU smallint, OPRTLST nvarchar(200),
    SUREGUN int, SURESAAT int, SUREDAKIKA int, SURESANIYE int);
