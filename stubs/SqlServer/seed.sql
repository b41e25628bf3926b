-- SQL Server stand-in (a TDS 7.4 server over PostgreSQL) for the program's tests and tries: login elmetia and the companies Firma_Demo, Firma_Druga.
\set ON_ERROR_STOP on
DO $$ BEGIN
  IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'elmetia') THEN CREATE ROLE elmetia LOGIN PASSWORD 'elmetia'; END IF;
END $$;
DROP DATABASE IF EXISTS "Firma_Demo" WITH (FORCE);
DROP DATABASE IF EXISTS "Firma_Druga" WITH (FORCE);
UPDATE pg_database SET datistemplate = false WHERE datname = 'Firma_Wzor';
DROP DATABASE IF EXISTS "Firma_Wzor" WITH (FORCE);
CREATE DATABASE "Firma_Wzor" OWNER elmetia ENCODING 'UTF8' TEMPLATE template0;

\c "Firma_Wzor"
SET ROLE elmetia;
-- T-SQL helpers: text + text, GETDATE(), sys.databases
CREATE FUNCTION tsql_plus(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = tsql_plus);
CREATE FUNCTION getdate() RETURNS timestamp LANGUAGE sql VOLATILE AS 'SELECT clock_timestamp()::timestamp';
CREATE SCHEMA sys;
CREATE VIEW sys.databases AS
  SELECT datname::text AS name, oid::int AS database_id FROM pg_database
  WHERE NOT datistemplate AND datname <> 'postgres';

CREATE TABLE pd_Uzytkownik (uz_Id int PRIMARY KEY, uz_Imie varchar(20), uz_Nazwisko varchar(51), uz_Haslo varchar(40), uz_Status int);
CREATE TABLE zzs_Uzytkownik (uz_id int PRIMARY KEY, uz_imie varchar(20), uz_nazwisko varchar(50), uz_login varchar(20),
  uz_haslo varchar(20), uz_up_id smallint, uz_lo_id smallint);
CREATE FUNCTION sp_LoginLista() RETURNS TABLE (uz_id int, uz_imie varchar, uz_nazwisko varchar, uz_login varchar,
  uz_haslo varchar, uz_up_id smallint, uz_lo_id smallint) LANGUAGE sql STABLE AS
  'SELECT u.uz_id, u.uz_imie, u.uz_nazwisko, u.uz_login, u.uz_haslo, u.uz_up_id, u.uz_lo_id FROM zzs_Uzytkownik u ORDER BY u.uz_id';

CREATE TABLE sl_GrupaKh (grk_Id int PRIMARY KEY, grk_Nazwa varchar(50));
CREATE TABLE sl_CechaKh (ckh_Id int PRIMARY KEY, ckh_Nazwa varchar(50));
CREATE TABLE kh__Kontrahent (kh_Id int PRIMARY KEY, kh_EMail varchar(255), kh_IdGrupa int NULL);
CREATE TABLE kh_CechaKh (ck_IdKhnt int, ck_IdCecha int);
CREATE TABLE adr__Ewid (adr_IdObiektu int, adr_TypAdresu int, adr_Symbol varchar(20), adr_Nazwa varchar(50));
CREATE TABLE tel__Ewid (tel_IdObiektu int, tel_Numer varchar(35), tel_Podstawowy int);
CREATE TABLE nz__Finanse (nzf_Id int PRIMARY KEY, nzf_IdObiektu int, nzf_IdDokumentAuto int, nzf_Data timestamp,
  nzf_NumerPelny varchar(30), nzf_TerminPlatnosci timestamp, nzf_WartoscDoZaplaty numeric(18,2), nzf_Typ int, nzf_Status int);
\c postgres
CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE VIEW sys.databases AS SELECT datname::text AS name, oid::int AS database_id FROM pg_database
  WHERE NOT datistemplate AND datname <> 'postgres';
GRANT USAGE ON SCHEMA sys TO PUBLIC;
GRANT SELECT ON sys.databases TO PUBLIC;
ALTER DATABASE "Firma_Wzor" IS_TEMPLATE true;
CREATE DATABASE "Firma_Demo" OWNER elmetia TEMPLATE "Firma_Wzor";
CREATE DATABASE "Firma_Druga" OWNER elmetia TEMPLATE "Firma_Wzor";

\c "Firma_Demo"
SET ROLE elmetia;
INSERT INTO pd_Uzytkownik VALUES (1, 'Jan', 'Kowalski', upper(md5('jan')), 1), (2, 'Anna', 'Nowak', upper(md5('anna')), 1),
  (3, 'Piotr', 'Wiśniewski', upper(md5('piotr')), 0);
INSERT INTO zzs_Uzytkownik VALUES (1, 'Adam', 'Nowicki', 'admin', ':?625J', 1, 1), (2, 'Jan', 'Kowalski', 'jan', '1:5I', 2, 1);
INSERT INTO sl_GrupaKh VALUES (1, 'Hurt'), (2, 'Detal');
INSERT INTO sl_CechaKh VALUES (1, 'VIP'), (2, 'Nowy');
INSERT INTO kh__Kontrahent VALUES (1, 'abc@example.com', 1), (2, 'kowal@example.com', 2), (3, NULL, 1), (4, 'zaplacone@example.com', NULL);
INSERT INTO kh_CechaKh VALUES (1, 1), (2, 2);
INSERT INTO adr__Ewid VALUES (1, 1, 'ABC', 'ABC Sp. z o.o.'), (1, 2, 'ABC', 'ABC Sp. z o.o. (korespondencja)'),
  (2, 1, 'KOWAL', 'Kowalski Jan'), (3, 1, 'BEZMAIL', 'Firma Bez Maila'), (4, 1, 'ZAPLACONE', 'Zapłacone S.A.');
INSERT INTO tel__Ewid VALUES (1, '601 234 567', 1), (1, '22 111 22 33', 0), (2, '+48 602-345-678', 1), (3, '12345', 1);
INSERT INTO nz__Finanse SELECT i, kh, 100 + i, current_date - wyst, 'FS ' || i || '/2026', current_date - spozn, kwota, typ, st
FROM (VALUES (1, 1, 44, 30, 1230.00, 39, 1), (2, 1, 24, 10, 450.50, 39, 1), (3, 2, 20, 5, 99.99, 39, 1),
  (4, 2, 3, -11, 250.00, 39, 1), (5, 3, 40, 20, 1500.00, 39, 1), (6, 4, 60, 46, 320.00, 39, 0), (7, 1, 15, 1, 75.00, 40, 1))
  AS d(i, kh, wyst, spozn, kwota, typ, st);

\c "Firma_Druga"
SET ROLE elmetia;
INSERT INTO pd_Uzytkownik VALUES (1, 'Ewa', 'Zielińska', upper(md5('ewa')), 1);
INSERT INTO zzs_Uzytkownik VALUES (1, 'Adam', 'Nowicki', 'admin', ':?625J', 1, 1);
INSERT INTO sl_GrupaKh VALUES (1, 'Stali');
INSERT INTO sl_CechaKh VALUES (1, 'Zagraniczny');
INSERT INTO kh__Kontrahent VALUES (1, 'druga@example.com', 1);
INSERT INTO adr__Ewid VALUES (1, 1, 'DRUGA', 'Druga Firma Sp. j.');
INSERT INTO tel__Ewid VALUES (1, '501 501 501', 1);
INSERT INTO nz__Finanse VALUES (1, 1, 1, current_date - 21, 'FS 1/2026', current_date - 7, 612.30, 39, 1);
